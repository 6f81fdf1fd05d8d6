/*
 * Prints each GPO's name and RegPolPath, tab-separated, and exits with 1 when GetGPOs returns
 * null.
 */
using System;
using RegPolReader;

var gpos = Util.GetGPOs( args.Length > 0 ? args[ 0 ] : "" );
if ( gpos == null )
{
	Console.Error.WriteLine( "Could not list the GPOs of that domain." );
	return 1;
}
foreach ( GPOItem gpo in gpos )
{
	Console.WriteLine( gpo.GPOName + "\t" + gpo.RegPolPath );
}
return 0;
