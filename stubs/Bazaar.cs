// Stand-in for Bazaar, the program that UpdateBazaar downloads and starts.
class Program
{
    static void Main()
    {
        System.Console.WriteLine( "Bazaar started" );
    }
}
