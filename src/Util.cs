/*
 * Finds the group policy containers of an Active Directory domain and returns each one's display
 * name and file system path, sorted by name. Any exception during lookup or reading gives null
 * instead of a list.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Security.Principal;

namespace RegPolReader
{
	class Util
	{
		/// <summary>
		/// Retrieve the list of GPO objects
		/// </summary>
		public static List<GPOItem> GetGPOs( string domainName )
		{
			try
			{
				DirectoryEntry domEntry = Domain.GetDomain( new DirectoryContext( DirectoryContextType.Domain, domainName ) ).GetDirectoryEntry();
				// The domain's distinguished name roots the LDAP path to the Policies container
				// under System.
				string distinguishedName = domEntry.Properties[ "DistinguishedName" ].Value.ToString();
				DirectoryEntry gposEntry = new DirectoryEntry( "LDAP://CN=Policies,CN=System," + distinguishedName );
				DirectorySearcher searcher = new DirectorySearcher( gposEntry );
				searcher.Filter = "(objectCategory=groupPolicyContainer)";
				searcher.PropertiesToLoad.Add( "gPCFileSysPath" );
				searcher.PropertiesToLoad.Add( "displayName" );
				// OneLevel returns only direct children of the Policies container.
				searcher.SearchScope = SearchScope.OneLevel;

				var r = searcher.FindAll();

				List<GPOItem> lstGpo = new List<GPOItem>();

				if ( r.Count > 0 )
				{
					foreach ( SearchResult item in r )
					{
						GPOItem gpo = new GPOItem();
						// A result missing either loaded property makes the index throw, so the
						// whole call returns null.
						gpo.GPOName = item.Properties[ "displayName" ][ 0 ].ToString();
						gpo.RegPolPath = item.Properties[ "gPCFileSysPath" ][ 0 ].ToString();
						lstGpo.Add( gpo );
					}
				}
				return lstGpo.OrderBy( o => o.GPOName ).ToList();
			}
			catch ( Exception )
			{
				// Null means failure; an empty list means the search found no containers.
				return null;
			}
		}

	}

	class GPOItem
	{
		public string GPOName { get; set; }
		public string RegPolPath { get; set; }
	}
}
