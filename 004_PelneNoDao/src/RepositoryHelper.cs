using System;
using System.Collections.Generic;
using NHibernate;
using log4net;

namespace PelneNo.Dao {
	/// <summary>
	/// Keeps one repository per session factory, keyed by the factory's hash code. _hashCode
	/// records which slot the Repository setter writes to.
	/// </summary>
	public class RepositoryHelper {
		private static Dictionary<int, BrabeTroRepository> _repositories;
		private static BrabeTroRepository _repository;
		private static int _hashCode;

		/// <summary>
		/// Makes this factory's repository current, creating it on first use.
		/// </summary>
		public static void ConfigureRepository(ISessionFactory factory) {
			LogManager.GetLogger("PelneNo").Info(String.Format("Configure Repository, code={0}", factory.GetHashCode()));
			_repository = getRepository(factory.GetHashCode());
		}

		private static BrabeTroRepository getRepository(int hashCode) {
			if (_repositories == null) {
				_repositories = new Dictionary<int, BrabeTroRepository>();
			}
			if (!_repositories.ContainsKey(hashCode)) {
				_repositories[hashCode] = new BrabeTroRepository();
				LogManager.GetLogger("PelneNo").Info(String.Format("Create new Repository, code={0}", hashCode));
			}
			_hashCode = hashCode;
			return _repositories[hashCode];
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
				_repositories[_hashCode] = _repository;
			}
		}

		/// <summary>
		/// Drops this factory's entry and clears the current repository even when another factory
		/// was current.
		/// </summary>
		public static void DestroyRepository(ISessionFactory factory) {
			LogManager.GetLogger("PelneNo").InfoFormat("Destroy Repository, code={0}", factory.GetHashCode());
			if (_repositories.ContainsKey(factory.GetHashCode())) {
				_repositories.Remove(factory.GetHashCode());
			}
			_repository = null;
		}
	}
}
