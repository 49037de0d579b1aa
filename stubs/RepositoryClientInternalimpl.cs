// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;
using System.Collections.Generic;
using System.Linq;
using com.ibm.team.repository.common;

namespace com.ibm.team.repository.client.internalimpl
{
    /// <summary>
    /// Raises the login and logout events of every repository of the process.
    /// </summary>
    public class TeamRepositoryEventMediator
    {
        private static readonly TeamRepositoryEventMediator instance = new TeamRepositoryEventMediator();

        public static TeamRepositoryEventMediator DefaultInstance
        {
            get
            {
                return instance;
            }
        }

        public event EventHandler<RepositoryOperationEventArgs> RepositoryLoggedIn;
        public event EventHandler<RepositoryOperationEventArgs> RepositoryLoggedOut;

        internal void Raise(ITeamRepository repository)
        {
            EventHandler<RepositoryOperationEventArgs> handler = repository.State == TeamRepositoryState.LOGGED_IN ? RepositoryLoggedIn : RepositoryLoggedOut;
            if (handler != null)
            {
                handler(this, new RepositoryOperationEventArgs(repository));
            }
        }
    }

    /// <summary>
    /// A repository of the client; it starts logged out.
    /// </summary>
    public class TeamRepository : ITeamRepository
    {
        public TeamRepository(String repositoryURI)
        {
            ConnectionInfo = new ConnectionInfo(repositoryURI);
            State = TeamRepositoryState.LOGGED_OUT;
        }

        public ConnectionInfo ConnectionInfo
        {
            get;
            private set;
        }

        public TeamRepositoryState State
        {
            get;
            private set;
        }

        public void Login()
        {
            State = TeamRepositoryState.LOGGED_IN;
            TeamRepositoryEventMediator.DefaultInstance.Raise(this);
        }

        public void Logout()
        {
            State = TeamRepositoryState.LOGGED_OUT;
            TeamRepositoryEventMediator.DefaultInstance.Raise(this);
        }
    }

    /// <summary>
    /// Keeps the repositories it hands out, one per URI.
    /// </summary>
    public class TeamRepositoryClient : ITeamRepositoryClient
    {
        private readonly Dictionary<String, ITeamRepository> repositories = new Dictionary<String, ITeamRepository>();

        public ITeamRepository[] GetConnectedTeamRepositories()
        {
            return repositories.Values.ToArray();
        }

        public ITeamRepository GetTeamRepository(String repositoryURI)
        {
            ITeamRepository repository;
            if (!repositories.TryGetValue(repositoryURI, out repository))
            {
                repository = new TeamRepository(repositoryURI);
                repositories.Add(repositoryURI, repository);
            }
            return repository;
        }
    }
}
