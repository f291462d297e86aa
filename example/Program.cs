using System;

namespace Example
{
    /// <summary>
    /// Runs one group of jobs: "example.exe storage DBFILE" or "example.exe writers FOLDER".
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: example.exe storage DBFILE | writers FOLDER");
                return 2;
            }
            switch (args[0])
            {
                case "writers": return WriterExample.Run(args[1]);
                default:
                    Console.WriteLine("unknown job group: " + args[0]);
                    return 2;
            }
        }
    }
}
