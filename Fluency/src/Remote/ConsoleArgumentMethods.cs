/*
 * Checks the program's command-line arguments and decides whether to print the usage text instead
 * of running, ignoring element 0 and expecting any file name to come first.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Remote
{
    public static class ConsoleArgumentMethods
    {
        public const string SwitchCommandName = "--switch";
        public const string TimerCommandName = "--toggleTimer";

        //Help command
        public static bool HelpArgCheck(string[] args)
        {
            // Arguments judged invalid also trigger help, so usage is printed instead of a run
            // with them.
            if (CheckForInvalidArgs(args))
                return true;
            else
            {
                // Skips element 0; --help or -h anywhere after it matches in any letter case.
                for (var i = 1; i < args.Length; i++)
                {
                    if (args[i].ToLower() == "--help" || args[i].ToLower() == "-h")
                        return true;
                }
                return false;
            }
        }

        public static bool CheckForInvalidArgs(string[] args)
        {
            bool invalidArgs = false;

            // Validity hinges on args[1]: if a file name can be taken from it, every argument is
            // accepted.
            try
            { 
                string fileName = Path.GetFileName(args[1]); 
                invalidArgs = false;
            }
            catch
            {
                // Reached when args[1] is missing or unreadable as a path; every argument must
                // then equal one of the two switch names exactly. With fewer than two elements the
                // loop is empty and the result stays valid.
                for (var i = 1; i < args.Length; i++)
                {
                    if (args[i] != SwitchCommandName && args[i] != TimerCommandName)
                    {
                        invalidArgs = true;
                        break;
                    }
                }
            }

            return invalidArgs;
        }

        //Show the help options
        public static void ShowConsoleHelp()
        {
            Console.WriteLine("Usage: " + Path.GetFileName(Application.ExecutablePath) + " [file name] [--switch name] [--toggleTimer]" +
                                "\n\nOptions:" +
                                "\nfile name\t\tOpen the specified file. Must be first if exists." +
                                "\n--switch\t\tSwitch to the specified docuemnt if Fluency is open" +
                                "\n--toggleTimer\t\tPause or Resume the translation timer if Fluency is open");
        }
    }
}
