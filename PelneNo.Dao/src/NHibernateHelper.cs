/*
 * Builds NHibernate session factories against a given data file and hands out sessions from them.
 * BuildFactory loads the mapping assembly from the application folder, points the connection at
 * the file, and can export the schema first. ConfigureFactory disconnects the current session,
 * makes another factory current and opens its cached session. The Session property then returns
 * that cached session on each read, reconnecting it or creating a new one when needed.
 * OpenConfigSession instead opens a new, uncached session on the configuration factory on every
 * call, and the caller has to close it.
 */
using System;

using NHibernate.Cfg;
using NHibernate;
using System.Collections.Generic;
using PelneNo.Exceptions;

namespace PelneNo.Dao
{
    /// <summary>
    /// Process-wide holder of session factories and one cached session per factory. The
    /// dictionaries are keyed by the factory itself (under Mono two live factories may share a hash code).
    /// </summary>
    public static class NHibernateHelper
    {
        /// <summary>
        /// The current factory; OpenSession, CloseSession and Session all act on it, and only
        /// SetCurrentFactory changes it.
        /// </summary>
        private static ISessionFactory _factory;
        /// <summary>
        /// Set only by BuildConfigFactory; it is not put into _factories, and its sessions are
        /// never cached.
        /// </summary>
        private static ISessionFactory _configFactory;
        private static Dictionary<ISessionFactory, ISessionFactory> _factories;
        private static Dictionary<ISessionFactory, ISession> _sessions;
        /// <summary>
        /// Nothing in this class locks on this object; it is only handed out through LockObject,
        /// and the setter can replace it.
        /// </summary>
        private static object lockObj = new object();

        public static object LockObject
        {
            get { return NHibernateHelper.lockObj; }
            set { NHibernateHelper.lockObj = value; }
        }

        /// <summary>
        /// Any failure, including a missing assembly file or a schema export error, is rethrown as
        /// NHibernateHelperException with the original exception as its inner exception.
        /// </summary>
        public static ISessionFactory BuildFactory(string appPath, string filename, bool create)
        {
            ISessionFactory factory;

            try
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(appPath, "BrabeTro.Dao.dll"));
                Configuration configuration = new Configuration().Configure();
                // The base configuration comes from Configure(); only the connection string is
                // replaced, with the given file as its data source.
                configuration.Properties["connection.connection_string"] = "Data Source=" + filename;
                configuration.AddAssembly(assembly);
                if (create)
                {
                    NHibernate.Tool.hbm2ddl.SchemaExport schemaExport = new NHibernate.Tool.hbm2ddl.SchemaExport(configuration);
                    // SchemaExport.Create drops and recreates the mapped tables in the target
                    // database and also prints the script, so any existing data in those tables is
                    // lost.
                    schemaExport.Create(true, true); // create table with specified structure
                }
                factory = configuration.BuildSessionFactory();
            }
            catch (Exception ex)
            {
                throw new NHibernateHelperException("Couldn't initialize SessionFactory.", ex);
            }

            return factory;
        }

        public static ISessionFactory BuildConfigFactory(string appPath, string filename, bool create)
        {
            _configFactory = BuildFactory(appPath, filename, create);
            return _configFactory;
        }

        /// <summary>
        /// Removes the cached session for the factory, closes and disposes it, removes the factory
        /// from the registry, then closes and disposes the factory; a null factory is only logged.
        /// _factory is not changed here, so after destroying the current factory ConfigureFactory
        /// must be called before Session is used again.
        /// </summary>
        public static void DestroyFactory(ISessionFactory factory)
        {
            log4net.LogManager.GetLogger("PelneNo").Info(String.Format("DestroyFactory, code={0}", factory != null ? factory.GetHashCode() : 0));
            if (factory != null)
            {
                ISession session = GetSession(factory);
                if (session != null)
                {
                    if (_sessions.ContainsKey(factory))
                    {
                        _sessions.Remove(factory);
                    }

                    if (session.IsOpen)
                    {
                        session.Close();
                    }

                    session.Dispose();
                    session = null;
                }

                if (_factories.ContainsKey(factory))
                {
                    _factories.Remove(factory);
                }

                if (!factory.IsClosed)
                {
                    factory.Close();
                }

                factory.Dispose();
                factory = null;
            }
        }

        public static void ConfigureFactory(ISessionFactory factory)
        {
            log4net.LogManager.GetLogger("PelneNo").Info(String.Format("ConfigureFactory, code={0}", factory.GetHashCode()));
            // The order matters: CloseSession acts on whatever _factory holds, so it must run
            // before SetCurrentFactory replaces it, or the old session would stay connected.
            CloseSession();
            SetCurrentFactory(factory);
            OpenSession();
        }

        private static void SetCurrentFactory(ISessionFactory factory)
        {
            _factory = GetFactoryFromRepository(factory);
        }

        /// <summary>
        /// The dictionary maps each factory to itself, so this lazily registers the factory and
        /// returns the same instance.
        /// </summary>
        private static ISessionFactory GetFactoryFromRepository(ISessionFactory factory)
        {
            if (_factories == null)
            {
                _factories = new Dictionary<ISessionFactory, ISessionFactory>();
            }
            if(!_factories.ContainsKey(factory))
            {
                log4net.LogManager.GetLogger("PelneNo").Info(String.Format("Insert Factory, code={0}", factory.GetHashCode()));
                _factories[factory] = factory;
            }

            return _factories[factory];
        }

        /// <summary>
        /// Only reads the cache and never opens a session; it returns null when the factory is
        /// null, when nothing is cached, or when the cached entry is null.
        /// </summary>
        private static ISession GetSession(ISessionFactory factory)
        {
            if (factory == null)
            {
                return null;
            }

            if (_sessions != null && _sessions.ContainsKey(factory) && _sessions[factory] != null)
            {
                return _sessions[factory];
            }

            return null;
        }

        private static ISession CreateSession(ISessionFactory factory)
        {
            log4net.LogManager.GetLogger("PelneNo").Info(String.Format("CreateSession, code={0}", factory.GetHashCode()));
            if (_sessions == null)
            {
                _sessions = new Dictionary<ISessionFactory, ISession>();
            }

            // Overwrites any earlier cache entry for this factory with a newly opened session.
            _sessions[factory] = factory.OpenSession();
            return _sessions[factory];
        }

        /// <summary>
        /// Throws if no factory has been made current. A new session is created when none is cached
        /// or the cached one is closed. A session that was only disconnected by CloseSession is
        /// reconnected, so its loaded entities stay attached.
        /// </summary>
        public static ISession OpenSession()
        {
            if (_factory == null)
            {
                throw new NHibernateHelperException("Couldn't open session. SessionFactory is not set.");
            }

            ISession session = GetSession(_factory);
            if (session == null || !session.IsOpen)
            {
                session = CreateSession(_factory);
            }
            else
            {
                if (!session.IsConnected)
                {
                    session.Reconnect();
                }
            }
            _sessions[_factory] = session;

            return session;
        }

        /// <summary>
        /// Opens a new session on every call without caching it; the caller owns it and closes it,
        /// for example with CloseSession(ISession).
        /// </summary>
        public static ISession OpenSession(ISessionFactory factory)
        {
            ISession session = factory.OpenSession();
            return session;
        }

        public static ISession OpenConfigSession()
        {
            log4net.LogManager.GetLogger("PelneNo").Info(String.Format("OpenConfigSession"));
            return OpenSession(_configFactory);
        }

        /// <summary>
        /// Does nothing for a null session or one that is already closed.
        /// </summary>
        public static void CloseSession(ISession session)
        {
            if (session != null && session.IsOpen)
            {
                log4net.LogManager.GetLogger("PelneNo").Info(String.Format("CloseSession, code={0}", session.SessionFactory.GetHashCode()));
                session.Close();
            }
        }

        /// <summary>
        /// Only disconnects the cached session and keeps it in the cache for OpenSession to
        /// reconnect. This is skipped while a transaction is active, so that the transaction keeps
        /// its connection.
        /// </summary>
        public static void CloseSession()
        {
            ISession session = GetSession(_factory);
            if (session != null && session.IsConnected)
            {
                log4net.LogManager.GetLogger("PelneNo").Info(String.Format("CloseSession, code={0}", session.SessionFactory.GetHashCode()));
                if(session.Transaction == null || !session.Transaction.IsActive)
                    session.Disconnect();
            }
        }


        /// <summary>
        /// Each read goes through OpenSession, so it can reconnect or replace the cached session
        /// and throws when no factory is current.
        /// </summary>
        public static ISession Session
        {
            get
            {
                return NHibernateHelper.OpenSession();
            }
        }
    }
}
