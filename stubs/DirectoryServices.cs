// Stands in for System.DirectoryServices and the domain controller, which need Windows: it reads stubs/DOMAIN.json.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace System.DirectoryServices
{
	public enum SearchScope { OneLevel }

	public class PropertyValueCollection : List<object>
	{
		/// <summary>
		/// Throws when empty and gives only the first of several values, whereas the real Value
		/// gives null or an object array.
		/// </summary>
		public object Value => this[ 0 ];
	}

	public class PropertyCollection() : Dictionary<string, PropertyValueCollection>( StringComparer.OrdinalIgnoreCase );

	public class SearchResult
	{
		public PropertyCollection Properties = new();
	}

	public class DirectoryEntry( string path )
	{
		public string DN = path[ 7.. ];
		public PropertyCollection Properties = new() { [ "distinguishedName" ] = new() { path[ 7.. ] } };
	}

	public class DirectorySearcher( DirectoryEntry searchRoot )
	{
		public string Filter;
		public List<string> PropertiesToLoad = new();
		public SearchScope SearchScope;

		/// <summary>
		/// Ignores PropertiesToLoad and SearchScope, unlike the real searcher.
		/// </summary>
		public List<SearchResult> FindAll()
		{
			string root = searchRoot.DN;
			string domain = root[ root.IndexOf( "DC=" ).. ].Replace( "DC=", "" ).Replace( ',', '.' );
			string[] test = Filter.Trim( '(', ')' ).Split( '=' );
			List<SearchResult> results = new();
			foreach ( var entry in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>( File.ReadAllText( "stubs/" + domain + ".json" ) ) )
			{
				SearchResult result = new();
				foreach ( var attribute in entry.Value )
				{
					result.Properties[ attribute.Key ] = new() { attribute.Value };
				}
				if ( entry.Key[ ( entry.Key.IndexOf( ',' ) + 1 ).. ] == root && result.Properties.TryGetValue( test[ 0 ], out var value ) && test[ 1 ].Equals( value.Value ) )
				{
					results.Add( result );
				}
			}
			return results;
		}
	}
}

namespace System.DirectoryServices.ActiveDirectory
{
	public enum DirectoryContextType { Domain }

	public record DirectoryContext( DirectoryContextType ContextType, string Name );

	public class Domain( string name )
	{
		public static Domain GetDomain( DirectoryContext context ) => new( context.Name );

		public DirectoryEntry GetDirectoryEntry() => new( "LDAP://DC=" + name.Replace( ".", ",DC=" ) );
	}
}
