// Stands in for the loader program (MainFormWithIterface): loads the plug-in, calls its action
// with the command line's name=value arguments and prints what the CAD stand-in then holds.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

class Program
{
    static void Main(string[] args)
    {
        IDrawMethod method = new DrawMethod_UT_Y_BQ_D_N.DrawMethod_UT_Y_BQ_D_N();
        var (_, draw) = method.DrawMethod();
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // Splitting into at most two parts keeps any further '=' inside the value.
            var pair = arg.Split(new[] { '=' }, 2);
            // Invariant culture makes "1.5" parse the same on every locale; numeric values go to
            // d, everything else stays a string in s.
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                d[pair[0]] = number;
            else
                s[pair[0]] = pair[1];
        }
        // The id list starts empty.
        draw(s, d, new List<ulong>());

        foreach (var item in CCreateObject.Objects)
        {
            Console.WriteLine($"Object {item.Key}: {item.Value.Points.Count} vertices");
            foreach (var p in item.Value.Points)
                Console.WriteLine(FormattableString.Invariant($"  ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})"));
            Console.WriteLine("  color: " + string.Join(", ", item.Value.Color));
            Console.WriteLine("  XData: " + string.Join(", ", item.Value.XData.Select(x => x.Key + "=" + x.Value)));
        }
    }
}
