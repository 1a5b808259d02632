/*
 * Runs the plug-in's draw action once on fixed dimensions against the in-memory CAD store, then
 * checks the one object left behind: its sixteen points after turning and moving, its XData and
 * its colour.
 */
using Mrx.Plugin;
using System.Collections.Generic;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsTheLoftedSolidTurnedMovedWithXDataAndColor()
    {
        var (names, draw) = new DrawMethod_UT_Y_BQ_D_N.DrawMethod_UT_Y_BQ_D_N().DrawMethod();
        Assert.Contains("UT_Y_BQ_D_N", names);
        var s = new Dictionary<string, string> { ["color"] = "Red" };
        var d = new Dictionary<string, double>
        {
            ["BQH1"] = 3, ["BQH2"] = 2, ["BQL1"] = 4, ["BQL2"] = 6, ["BQL3"] = 8, ["BQW1"] = 2, ["BQW2"] = 3, ["TMH1"] = 1,
            ["BP"] = 1, ["P"] = 45, ["W"] = 10, ["a"] = 90, ["x"] = 100, ["y"] = 200, ["z"] = 300, ["北偏角"] = 90,
        };
        // Objects is static and outlives a single test, so it is emptied first; otherwise objects
        // from earlier runs would make Assert.Single fail.
        CCreateObject.Objects.Clear();

        draw(s, d, new List<ulong>());

        // Assert.Single demands that exactly one object remains after drawing, so any profiles the
        // action creates on the way must be deleted by it.
        var solid = Assert.Single(CCreateObject.Objects).Value;
        // a = 90° and P = 45°: W1 = 5, L1 = 13, L2 = 10, H = 6; the top profile stands at X = W1, the bottom at X = BQW1.
        double[,] local = {
            { 5, 0, 9 }, { 5, 6, 9 }, { 5, 6, 6 }, { 5, 4, 6 }, { 5, 6, 4 }, { 5, 8, 4 }, { 5, 8, 5 }, { 5, 0, 5 },
            { 2, 0, 12 }, { 2, 6, 12 }, { 2, 6, 9 }, { 2, 4, 9 }, { 2, 6, 7 }, { 2, 8, 7 }, { 2, 8, 8 }, { 2, 0, 8 },
        };
        Assert.Equal(16, solid.Points.Count);
        for (int i = 0; i < 16; i++)
        {
            // Turned by 90° counter-clockwise, (X, Y) -> (-Y, X), then moved to (x, y, z).
            Assert.Equal(100 - local[i, 1], solid.Points[i].X, 9);
            Assert.Equal(200 + local[i, 0], solid.Points[i].Y, 9);
            Assert.Equal(300 + local[i, 2], solid.Points[i].Z, 9);
        }
        // The 17 entries are the 16 numeric inputs plus "color", so every input, string or number,
        // is expected to be stored as XData.
        Assert.Equal(17, solid.XData.Count);
        Assert.Equal("Red", solid.XData["color"]);
        // The double 45 is expected back as the text "45", with no decimal part.
        Assert.Equal("45", solid.XData["P"]);
        Assert.Equal(new byte[] { 255, 0, 0 }, solid.Color);
    }
}
