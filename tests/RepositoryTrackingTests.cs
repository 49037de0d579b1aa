/*
 * Tests that ShellNotificationData keeps a list of logged-in repositories, filled from the
 * process's one TeamPlatform client and kept unique by repository URI. That client keeps every
 * repository it has handed out, across all tests, so each test uses its own URIs. The assembly
 * attribute stops tests from running in parallel, because the client, the event mediators and
 * SyncCache are shared by the whole process.
 */
using System;
using System.Linq;
using com.ibm.team.repository.client;
using com.ibm.team.repository.client.internalimpl;
using com.ibm.team.repository.common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.ibm.team.explorer.notification
{
    /// <summary>
    /// The logged-in repositories that ShellNotificationData keeps for the tooltip and the popup.
    /// </summary>
    public class RepositoryTrackingTests
    {
        /// <summary>
        /// Gets the client's repository for the URI and logs it in. The client creates the
        /// repository on the first call and returns the same object after that. Login sets
        /// LOGGED_IN and raises RepositoryLoggedIn.
        /// </summary>
        private static ITeamRepository LoggedIn(String repositoryURI)
        {
            ITeamRepository repository = TeamPlatform.GetTeamRepositoryClient().GetTeamRepository(repositoryURI);
            repository.Login();
            return repository;
        }

        [Fact]
        public void InitializeRepositoryInformation_KeepsOnlyLoggedInRepositories()
        {
            ITeamRepository loggedIn = LoggedIn("https://example.com/init/in");
            ITeamRepository loggedOut = LoggedIn("https://example.com/init/out");
            // This repository is still returned by GetConnectedTeamRepositories but is now
            // LOGGED_OUT, so it must be filtered out by its state.
            loggedOut.Logout();
            // A repository that was handed out but never logged in stays in the client as
            // LOGGED_OUT.
            ITeamRepository neverLoggedIn = TeamPlatform.GetTeamRepositoryClient().GetTeamRepository("https://example.com/init/never");
            ShellNotificationData data = new ShellNotificationData();

            data.InitializeRepositoryInformation();

            Assert.Contains(loggedIn, data.loggedInRepositories);
            Assert.DoesNotContain(loggedOut, data.loggedInRepositories);
            Assert.DoesNotContain(neverLoggedIn, data.loggedInRepositories);
            // Other tests leave repositories in the shared client, so the test checks the state of
            // each kept repository rather than an exact count.
            Assert.All(data.loggedInRepositories, repository => Assert.Equal(TeamRepositoryState.LOGGED_IN, repository.State));
        }

        [Fact]
        public void AddRepository_IgnoresARepositoryOfAStoredURI()
        {
            ShellNotificationData data = new ShellNotificationData();
            ITeamRepository repository = LoggedIn("https://example.com/add");

            data.AddRepository(repository);
            data.AddRepository(repository);
            // A new object with a stored URI is expected to be ignored, so entries match by URI,
            // not by reference, and the first object stays.
            data.AddRepository(new TeamRepository("https://example.com/add"));

            Assert.Same(repository, data.loggedInRepositories.Single());
        }

        [Fact]
        public void RemoveRepository_RemovesTheStoredEqualOneAndIgnoresUnknownOnes()
        {
            ShellNotificationData data = new ShellNotificationData();
            ITeamRepository kept = LoggedIn("https://example.com/remove/kept");
            data.AddRepository(kept);
            data.AddRepository(LoggedIn("https://example.com/remove/gone"));

            data.RemoveRepository(new TeamRepository("https://example.com/remove/unknown"));
            Assert.Equal(2, data.loggedInRepositories.Count);

            // A different object with the stored URI removes the stored entry.
            data.RemoveRepository(new TeamRepository("https://example.com/remove/gone"));
            Assert.Same(kept, data.loggedInRepositories.Single());
        }
    }
}
