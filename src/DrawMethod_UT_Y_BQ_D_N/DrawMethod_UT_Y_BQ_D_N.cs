/*
 * Builds one solid from two stepped outlines and places, tags and colours it. DrawMethod pairs the
 * attribute name "UT_Y_BQ_D_N" with a lambda that reads sizes and angles from the numeric
 * dictionary, lofts an outline at x = W1 to one at x = BQW1, deletes both outlines, then rotates
 * and moves the solid. Every input is then stored on the solid as extended data. Each key the
 * lambda indexes must be present, or the lookup throws.
 */
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Mrx.Plugin;
using System.Web;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Y_BQ_D_N
{
    public class DrawMethod_UT_Y_BQ_D_N : IDrawMethod
    {
        public (string[] AttributeNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (
                new string[] { "UT_Y_BQ_D_N" },
                (s, d, tempIds) =>
                {
                    double BQH1 = d["BQH1"];
                    double BQH2 = d["BQH2"];
                    double BQL1 = d["BQL1"];
                    double BQL2 = d["BQL2"];
                    double BQL3 = d["BQL3"];
                    double BQW1 = d["BQW1"];
                    double BQW2 = d["BQW2"];
                    double TMH1 = d["TMH1"];
                    // delta cancels out of the heights: L1 adds it and each outline subtracts it,
                    // so the bottom base sits at (W - BQW1)/cos·tan(P) and the top base at (W -
                    // W1)/cos·tan(P).
                    double delta = 5;

                    double BP = d["BP"];

                    double W1 = BQW1 + BQW2;
                    // P and a arrive in degrees and are converted to radians.
                    double P = d["P"] * Math.PI / 180;
                    double W = d["W"];

                    double a = d["a"] * Math.PI / 180;

                    // Math.Abs(PI/2 - a) is the skew away from a right angle, and dividing by its
                    // cosine stretches skewed lengths. For example, a = 90 gives no stretch, while
                    // a = 60 multiplies lengths by about 1.155.
                    double L1 = delta + (W / Math.Cos(Math.Abs(Math.PI / 2 - a)) - BQW1 / Math.Cos(Math.Abs(Math.PI / 2 - a))) * Math.Tan(P);
                    // L2 drops L1 by the rise over the extra width W1 - BQW1, so the outline at x
                    // = W1 sits lower when P is positive.
                    double L2 = L1 - (W1 / Math.Cos(Math.Abs(Math.PI / 2 - a)) - BQW1 / Math.Cos(Math.Abs(Math.PI / 2 - a))) * Math.Tan(P);

                    double BQL1_c = BQL1 / Math.Cos(Math.Abs(Math.PI / 2 - a));
                    double BQL2_c = BQL2 / Math.Cos(Math.Abs(Math.PI / 2 - a));
                    double BQL3_c = BQL3 / Math.Cos(Math.Abs(Math.PI / 2 - a));

                    double H = BQL1_c + BQH2 / (BP * Math.Cos(Math.Abs(Math.PI / 2 - a)));
                    // xb and yb shift each outline along y in proportion to its x position, so
                    // both outlines follow the skewed line.
                    double xb = BQW1 * Math.Tan(Math.Abs(Math.PI / 2 - a));
                    double yb = W1 * Math.Tan(Math.Abs(Math.PI / 2 - a));

                    double x = d["x"];
                    double y = d["y"];
                    double z = d["z"];
                    double alignAngle = d["北偏角"];

                    // Both arrays trace the same eight-vertex stepped outline in the same order
                    // and differ only in x, y shift and base height.
                    Point[] pTopPoints = new Point[] {
                        new Point(W1, -yb, -delta+L2-TMH1+BQH2+BQH1),
                        new Point(W1, -yb+BQL2_c, -delta+L2-TMH1+BQH2+BQH1),
                        new Point(W1, -yb+BQL2_c, -delta+L2-TMH1+BQH2),
                        new Point(W1, -yb+BQL1_c, -delta+L2-TMH1+BQH2),
                        new Point(W1, -yb+H, -delta+L2-TMH1),
                        new Point(W1, -yb+BQL3_c, -delta+L2-TMH1),
                        new Point(W1, -yb+BQL3_c, -delta+L2),
                        new Point(W1, -yb, -delta+L2),
                    };

                    Point[] pBottomPoints = new Point[] {
                        new Point(BQW1, -xb, -delta+L1-TMH1+BQH2+BQH1),
                        new Point(BQW1, -xb+BQL2_c, -delta+L1-TMH1+BQH2+BQH1),
                        new Point(BQW1, -xb+BQL2_c, -delta+L1-TMH1+BQH2),
                        new Point(BQW1, -xb+BQL1_c, -delta+L1-TMH1+BQH2),
                        new Point(BQW1, -xb+H, -delta+L1-TMH1),
                        new Point(BQW1, -xb+BQL3_c, -delta+L1-TMH1),
                        new Point(BQW1, -xb+BQL3_c, -delta+L1),
                        new Point(BQW1, -xb, -delta+L1),
                    };

                    var pTopPolyLine = CCreateObject.CreatePline(ref pTopPoints[0], pTopPoints.Length, true);
                    var pBottomPolyLine = CCreateObject.CreatePline(ref pBottomPoints[0], pBottomPoints.Length, true);

                    ulong[] plineIds = new ulong[] { pTopPolyLine, pBottomPolyLine };
                    var resultId = CCreateObject.LoftSolid(ref plineIds[0], plineIds.Length);

                    // Only the lofted solid is kept once the outlines are deleted.
                    CCreateObject.ObjectDelete(pTopPolyLine);
                    CCreateObject.ObjectDelete(pBottomPolyLine);

                    // Rotation comes before the move, so the solid turns about the origin and then
                    // lands at (x, y, z).
                    CCreateObject.ObjectTransform_Z(resultId, alignAngle);
                    CCreateObject.ObjectMove(resultId, default(Point), new Point(x, y, z));



                    foreach (var item in s)
                    {
                        Tools.AddXData(resultId, item.Key, item.Value);
                    }
                    // Numeric values are written as text, and a key present in both dictionaries
                    // is written twice.
                    foreach (var item in d)
                    {
                        Tools.AddXData(resultId, item.Key, item.Value.ToString());
                    }
                    // The colour string is parsed with WebColorConverter, and a missing "color"
                    // key throws.
                    Color cColor = (Color)new WebColorConverter().ConvertFromString(s["color"]);

                    Tools.SetObjectColor(resultId, cColor.R, cColor.G, cColor.B);
                });
        }
    }
}
