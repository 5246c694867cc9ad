// The start: opens the presentation file named first in the host stand-in, loads the add-in, performs each
// further argument as a step (see README.md), then unloads.
using System.Linq;
using Stubs;

static class Program
{
    static void Main(string[] args)
    {
        PowerPointHost host = new PowerPointHost(args[0]);
        host.Load(typeof(PowerPointAddIn.ThisAddIn).Assembly);
        foreach (string step in args.Skip(1))
            host.Do(step);
        host.Unload();
    }
}
