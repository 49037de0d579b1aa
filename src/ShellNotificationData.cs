/*
 * Holds the state that the tray icon and popup display: the logged-in repositories, the current
 * sandbox's display name and its pending-changes text. The handler changes it in response to
 * repository and sandbox events, and the tray icon refreshes the changes just before each popup
 * opens.
 */
using System;
using System.Collections.Generic;
using com.ibm.team.repository.client;
using com.ibm.team.filesystem.client;
using com.ibm.team.repository.common;
using com.ibm.team.explorer.notification.resources;
using com.ibm.team.filesystem.common;

namespace com.ibm.team.explorer.notification
{
    public class ShellNotificationData
    {
        internal List<ITeamRepository> loggedInRepositories = new List<ITeamRepository>();
        internal String sandbox = null;
        /// <summary>
        /// Passing null clears the name; either way the changes text is recomputed, falling back to
        /// the no-changes text when no sandbox is set.
        /// </summary>
        internal void SetSandbox(SandboxWorkingCopy sandbox)
        {
            if (sandbox == null)
            {
                this.sandbox = null;
            }
            else
            {
                this.sandbox = sandbox.DisplayName;
            }
            RefreshChanges();
        }

        internal void RefreshChanges()
        {
            if (!String.IsNullOrEmpty(this.sandbox))
            {
                changes = SyncCache.Instance.GetSandboxSyncStatus();
            }
            else
            {
                changes = RTCShellNotificationResources.NO_CHANGES;
            }
        }

        /// <summary>
        /// Adds every connection whose state is LOGGED_IN, appending to whatever the list already
        /// holds.
        /// </summary>
        internal void InitializeRepositoryInformation()
        {
            ITeamRepositoryClient rtcClient = TeamPlatform.GetTeamRepositoryClient();
            ITeamRepository[] connections = rtcClient.GetConnectedTeamRepositories();
            foreach (var connection in connections)
            {
                if (connection.State == TeamRepositoryState.LOGGED_IN)
                {
                    loggedInRepositories.Add(connection);
                }
            }
        }

        internal String changes = RTCShellNotificationResources.NO_CHANGES;

        /// <summary>
        /// Adds the repository only when RepositoryComparer matches no entry already in the list,
        /// so a repeated login event leaves a single entry.
        /// </summary>
        internal void AddRepository(ITeamRepository repository)
        {
            bool found = false;
            foreach (ITeamRepository repo in loggedInRepositories)
            {
                if (new RepositoryComparer().Equals(repo, repository))
                {
                    found = true;
                }
            }
            if (!found)
            {
                loggedInRepositories.Add(repository);
            }
        }

        /// <summary>
        /// Removes the list's own matching instance rather than the argument, so the lookup depends
        /// on RepositoryComparer; if several entries match, only the last one is removed.
        /// </summary>
        internal void RemoveRepository(ITeamRepository repository)
        {
            ITeamRepository repositoryToRemove = null;
            foreach (ITeamRepository repo in loggedInRepositories)
            {
                if (new RepositoryComparer().Equals(repo, repository))
                {
                    repositoryToRemove = repo;
                }
            }
            if (repositoryToRemove != null)
            {
                loggedInRepositories.Remove(repositoryToRemove);
            }
        }
    }
}
