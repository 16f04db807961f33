/*
 * Short example: reads the BCF archive named on the command line through BcfZipHandler and prints
 * the project name and each topic's title, status, comment count and viewpoint count, or the
 * errors of the result.
 */
using System;
using weldavik.format.external.bcf.protocol.xml.Handler;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe <file.bcf>");
                return 2;
            }
            using (var handler = new BcfZipHandler())
            {
                var result = handler.GetProjectFromBcfZip(args[0], null);
                if (result.HasError)
                {
                    foreach (var error in result.Error)
                        Console.Error.WriteLine(error.Message);
                    return 1;
                }
                Console.WriteLine("Project: " + result.Result.Name);
                foreach (var topic in result.Result.Topics)
                    Console.WriteLine($"{topic.Title} | {topic.Status} | {topic.Comments.Count} comments | {topic.ViewPoints.Count} viewpoints");
            }
            return 0;
        }
    }
}
