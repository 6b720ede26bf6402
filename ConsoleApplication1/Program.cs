/*
 * Takes exactly one site name argument, lists that site's database names through
 * ConnectionStringManager, and prints each key and value pair between start and end timestamps.
 */
using System;
using MSCS_ConStrMngr;

namespace ConsoleApplication1 {
	class Program {
		static void Main( string[] args ) {
			try {
				if( args.Length != 1 ) {
					Console.WriteLine( "Usage: {0} SITENAME", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name );
					return;
				}

				Console.WriteLine( "STARTED @ " + DateTime.Now);
				var databaseNames = ConnectionStringManager.ListDatabaseNames( args[0] );
				foreach( var kvp in databaseNames ) {
					// Both columns are left-aligned and padded to 30 characters.
					Console.WriteLine( "{0,-30} {1,-30}", kvp.Key, kvp.Value );
				}
				Console.WriteLine( "ENDED   @ " + DateTime.Now);
			} catch( Exception e ) {
				// Any failure is printed in full instead of ending the process with an unhandled
				// exception.
				Console.WriteLine( e.ToString() );
			}
		}
	}
}
