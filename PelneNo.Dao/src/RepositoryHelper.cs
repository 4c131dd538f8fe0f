using System;
using System.Collections.Generic;
using NHibernate;
using log4net;

namespace PelneNo.Dao {
	/// <summary>
	/// Keeps one repository per session factory, keyed by the factory (under Mono two live factories
	/// may share a hash code). _factory records which slot the Repository setter writes to.
	/// </summary>
	public class RepositoryHelper {
		private static Dictionary<ISessionFactory, BrabeTroRepository> _repositories;
		private static BrabeTroRepository _repository;
		private static ISessionFactory _factory;

		/// <summary>
		/// Makes this factory's repository current, creating it on first use.
		/// </summary>
		public static void ConfigureRepository(ISessionFactory factory) {
			LogManager.GetLogger("PelneNo").Info(String.Format("Configure Repository, code={0}", factory.GetHashCode()));
			_repository = getRepository(factory);
		}

		private static BrabeTroRepository getRepository(ISessionFactory factory) {
			if (_repositories == null) {
				_repositories = new Dictionary<ISessionFactory, BrabeTroRepository>();
			}
			if (!_repositories.ContainsKey(factory)) {
				_repositories[factory] = new BrabeTroRepository();
				LogManager.GetLogger("PelneNo").Info(String.Format("Create new Repository, code={0}", factory.GetHashCode()));
			}
			_factory = factory;
			return _repositories[factory];
		}

		/// <summary>
		/// Vymaže všechny uložená data v aplikaci a nahraje nová
		/// </summary>
		public static void ReloadRepository() {
			Repository = new BrabeTroRepository();
		}

		public static BrabeTroRepository Repository {
			get {
				return _repository;
			}
			// ConfigureRepository must have run first; before that the dictionary is null.
			set {
				_repository = value;
				_repositories[_factory] = _repository;
			}
		}

		/// <summary>
		/// Drops this factory's entry and clears the current repository even when another factory
		/// was current.
		/// </summary>
		public static void DestroyRepository(ISessionFactory factory) {
			LogManager.GetLogger("PelneNo").InfoFormat("Destroy Repository, code={0}", factory.GetHashCode());
			if (_repositories.ContainsKey(factory)) {
				_repositories.Remove(factory);
			}
			_repository = null;
		}
	}
}
