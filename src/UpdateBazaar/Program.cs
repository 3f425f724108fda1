/*
 * Fetches a repository listing page and looks for a link to one version entry; if that link is
 * absent it downloads three executables into the working directory, then either branch launches
 * Bazaar.exe. The server base comes from the first argument, else a default.
 */
using System;
using System.Net;

namespace UpdateBazaar
{
    internal class Program
    {
        public static void Main( string[] args )
        {
            Console.Write( "New Update Check: " );
            WebClient web = new WebClient();
            string Server = args.Length > 0 ? args[0] : "https://code.example";
            string Source = web.DownloadString( Server + "/exampleuser/VersionBazaar/tree/main" );

            string SectionCheck = "href=\"/exampleuser/VersionBazaar/blob/main/1.2.0.4\"";
            // IndexOf returns -1 when the marker is missing, so this holds a position, not a
            // length.
            int SectionCheckLenght = Source.IndexOf( SectionCheck );

            // Both -1 and a match at position 0 take the download branch.
            if( !( SectionCheckLenght > 0 ) )
            {
                Console.ForegroundColor = ConsoleColor.Green;
                Console.Write( "Good" );
                Console.ResetColor();

                Console.WriteLine( "" );
                Console.WriteLine( "Download..." );

                // Existing files are overwritten in turn; a failed download throws and ends the
                // program before any launch.
                web.DownloadFile( Server + "/exampleuser/Bazaar-PC-/raw/main/Bazaar.exe", "Bazaar.exe" );
                web.DownloadFile( Server + "/exampleuser/Bazaar-PC-/raw/main/App.exe", "App.exe" );
                web.DownloadFile( Server + "/exampleuser/Bazaar-PC-/raw/main/Game.exe", "Game.exe" );

                Console.WriteLine( "Done" );

                try
                {
                    // Launch failures are ignored, so a missing or blocked file ends the program
                    // without a message.
                    System.Diagnostics.Process.Start( "Bazaar.exe" );
                }
                catch { }
            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.Write( "Not Found" );
                Console.ResetColor();
                try
                {
                    System.Diagnostics.Process.Start( "Bazaar.exe" );
                }
                catch { }
            }
        }
    }
}
