using System;
using lslibc;
using WindowsApplication1;

namespace example
{
    /// <summary>
    /// Prints the licence state of the working folder, builds a plan from a dictionary, saves it,
    /// loads it back, prints it, and asks one multiple-choice question from it.
    /// </summary>
    public class program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <dictionary> <plan file>");
                return;
            }
            Console.WriteLine("isTrial: " + actions.isTrial());
            Console.WriteLine("isActivated: " + actions.isActivated());
            Console.WriteLine("timeStamp: " + actions.timeStamp());
            if (actions.ptrExist())
            {
                Console.WriteLine("isTrialValid: " + actions.isTrialValid());
                actions.rollPtr();
            }
            lsclass plan = new lsclass("example plan", 5, 3, 3, 3, 2, 1, 0, 0, 0, args[0], args[0]);
            plan.toFile(args[1]);
            lsclass loaded = new lsclass(args[1]);
            loaded.toScreen();
            screen first = loaded.getLessons()[0].getScreens()[0];
            Console.WriteLine("Which word means: " + first.getCorDef());
            string[] choices = loaded.getMltplWords(0, 0);
            for (int i = 0; i < choices.Length; i++)
            {
                Console.WriteLine((i + 1) + ". " + choices[i]);
            }
            Console.WriteLine(first.getCorWord() + " is right: " + loaded.chkAnswrWords(0, 0, first.getCorWord()));
        }
    }
}
