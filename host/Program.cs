using System;

namespace Host
{
    /// <summary>The start: one command a line from standard input (README lists them).</summary>
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Session session = new Session();
            session.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try { session.Execute(line); }
                catch (Exception e) { Console.WriteLine("! " + (e.InnerException ?? e).Message); }
            }
        }
    }
}
