// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;
using System.Collections.Generic;
using com.ibm.team.repository.common;
using com.ibm.team.repository.client.internalimpl;

namespace com.ibm.team.repository.client
{
    /// <summary>
    /// A repository the client knows, logged in or not.
    /// </summary>
    public interface ITeamRepository
    {
        ConnectionInfo ConnectionInfo
        {
            get;
        }

        TeamRepositoryState State
        {
            get;
        }

        /// <summary>
        /// Sets the state to LOGGED_IN and raises TeamRepositoryEventMediator.RepositoryLoggedIn.
        /// </summary>
        void Login();

        /// <summary>
        /// Sets the state to LOGGED_OUT and raises TeamRepositoryEventMediator.RepositoryLoggedOut.
        /// </summary>
        void Logout();
    }

    /// <summary>
    /// Hands out one repository per URI and keeps it.
    /// </summary>
    public interface ITeamRepositoryClient
    {
        /// <summary>
        /// Every repository handed out so far, whatever its state.
        /// </summary>
        ITeamRepository[] GetConnectedTeamRepositories();

        ITeamRepository GetTeamRepository(String repositoryURI);
    }

    /// <summary>
    /// Entry point to the process's one repository client.
    /// </summary>
    public static class TeamPlatform
    {
        private static readonly ITeamRepositoryClient client = new TeamRepositoryClient();

        public static ITeamRepositoryClient GetTeamRepositoryClient()
        {
            return client;
        }
    }

    /// <summary>
    /// Two repositories are equal when they have the same repository URI.
    /// </summary>
    public class RepositoryComparer : IEqualityComparer<ITeamRepository>
    {
        public bool Equals(ITeamRepository x, ITeamRepository y)
        {
            return String.Equals(x.ConnectionInfo.RepositoryURI, y.ConnectionInfo.RepositoryURI);
        }

        public int GetHashCode(ITeamRepository repository)
        {
            return repository.ConnectionInfo.RepositoryURI.GetHashCode();
        }
    }

    /// <summary>
    /// Carries the repository that was logged in or out.
    /// </summary>
    public class RepositoryOperationEventArgs : EventArgs
    {
        public ITeamRepository repository;

        public RepositoryOperationEventArgs(ITeamRepository repository)
        {
            this.repository = repository;
        }
    }
}
