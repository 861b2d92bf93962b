using System;
using System.IO;

namespace EZMacro
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The macro is named after its file, one event a line.
            Macro macro = new Macro();
            macro.Name = Path.GetFileNameWithoutExtension(args[0]);
            foreach (string line in File.ReadAllLines(args[0])) macro.Events.Add(InputEvent.Parse(line));
            Console.WriteLine(macro);
            foreach (InputEvent ev in macro.Events) Console.WriteLine(ev.Serialize());
        }
    }
}
