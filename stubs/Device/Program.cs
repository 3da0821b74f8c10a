// The device: a console program that plays the phone's part for the game (the only start). It reads
// commands from the script file if one is given, else from standard input, one per line, echoing
// each, and prints every stand-in event.
namespace Device
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public static class Program
    {
        public static int Main(string[] args)
        {
            int width = 1080, height = 1920;
            string data = "data", script = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--size" && i + 1 < args.Length)
                {
                    var size = args[++i].Split('x');
                    width = int.Parse(size[0], CultureInfo.InvariantCulture);
                    height = int.Parse(size[1], CultureInfo.InvariantCulture);
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    data = args[++i];
                }
                else
                {
                    script = args[i];
                }
            }

            StandIn.Events.Reported += Console.WriteLine;
            var phone = new Phone(width, height, data, true);
            phone.Launch();
            var input = script != null ? new StreamReader(script) : Console.In;
            string line;
            while (!phone.IsFinished && (line = input.ReadLine()) != null)
            {
                var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }

                Console.WriteLine("> " + line.Trim());
                var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0).ToArray();
                switch (words[0])
                {
                    case "wait":
                        phone.Wait((int)numbers[0]);
                        break;
                    case "tap":
                        phone.Tap(numbers[0], numbers[1]);
                        break;
                    case "swipe":
                        phone.Swipe(numbers[0], numbers[1], numbers[2], numbers[3]);
                        break;
                    case "key":
                        phone.Key(words[1]);
                        break;
                    case "back":
                        phone.Back();
                        break;
                    case "pause":
                        phone.Pause();
                        break;
                    case "resume":
                        phone.Resume();
                        break;
                    case "screen":
                        foreach (var drawn in StandIn.Screen.Listing)
                        {
                            Console.WriteLine("[screen] " + drawn);
                        }

                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("[device] unknown command: " + words[0]);
                        break;
                }
            }

            return 0;
        }
    }
}
