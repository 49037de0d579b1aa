// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;

namespace com.ibm.team.repository.common
{
    /// <summary>
    /// Whether a repository is logged in.
    /// </summary>
    public enum TeamRepositoryState
    {
        LOGGED_IN,
        LOGGED_OUT
    }

    /// <summary>
    /// Where a repository is, and the short name it is listed under.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionInfo(String repositoryURI)
        {
            RepositoryURI = repositoryURI;
            Uri uri = new Uri(repositoryURI);
            ShortName = uri.Host + uri.AbsolutePath.TrimEnd('/');
        }

        public String RepositoryURI
        {
            get;
            private set;
        }

        /// <summary>
        /// The host and path of the URI, e.g. example.com/ccm for https://example.com/ccm/.
        /// </summary>
        public String ShortName
        {
            get;
            private set;
        }
    }
}
