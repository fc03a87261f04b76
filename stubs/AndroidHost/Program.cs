// stubs/AndroidHost: the phone for DallaVex.Droid, as a console program. It starts the app as
// Android does, prints the page showing, then reads one action a line from standard input and
// prints the page after it:
//   tap <x:Name or text>            type <x:Name or placeholder> <text>
//   pick <picker/list> <item text>  alert <button text>
//   back                            quit
//   push <alert text>               open push   (a notification arrives / the user taps it from another app)
//   tap <name or text> [n]          the n-th of that name or text (a tab and a button may share it)
//   tap stepper                     a kind without a name: the first of it (a stepper's tap is its +)
//   alert <yyyy-MM-dd> [<yyyy-MM-dd>]   (the CalleTo date picker: the day, or departure and return)
//   open link <url>                 (the user opens a link to the app from another app, e.g. a booking's payment link)
//   scan <text>                     (the camera reads a code; a travel document: scan <number> <surname>
//                                    <given names> <nationality> <birth yyyy-MM-dd> <expiry yyyy-MM-dd> <M|F>)
//   say <words>                     (the user speaks to a listening recognizer, e.g. the Book tab's voice search)
//   file <path>                     (the user chooses a file in the open file picker; file alone cancels it)
// The app reads DALLAVEX_SERVICES itself (default http://127.0.0.1:5080/).
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Host host;
            try
            {
                host = Host.Start();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("The app did not start: " + e);
                return 1;
            }
            Console.WriteLine(host.Screen.Render());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.Equals("quit", StringComparison.OrdinalIgnoreCase))
                    break;
                Console.WriteLine();
                Console.WriteLine("> " + line);
                if (line.StartsWith("push ", StringComparison.OrdinalIgnoreCase))
                {
                    host.Push(line.Substring(5).Trim());
                    Console.WriteLine(host.Screen.Render());
                }
                else if (line.StartsWith("open link ", StringComparison.OrdinalIgnoreCase))
                {
                    host.OpenLink(line.Substring(10).Trim());
                    Console.WriteLine(host.Screen.Render());
                }
                else if (line.Equals("open push", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        host.OpenPush();
                        Console.WriteLine(host.Screen.Render());
                    }
                    catch (Screen.ScreenException e)
                    {
                        Console.WriteLine("! " + e.Message);
                    }
                }
                else
                    Console.WriteLine(host.Screen.Do(line));
                if (host.Closed)
                    break;
            }
            return 0;
        }
    }
}
