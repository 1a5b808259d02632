// Stand-in for the Mrx CAD system's API (Mrx.Plugin), which is not to be had.
// It keeps the drawing in memory: objects by id, each with its points, XData and colour.
using System;
using System.Collections.Generic;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class CadObject
    {
        public List<Point> Points = new List<Point>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(CadObject obj)
        {
            Objects[++lastId] = obj;
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var obj = new CadObject();
            fixed (Point* p = &first)
                for (int i = 0; i < count; i++)
                    obj.Points.Add(p[i]);
            return Add(obj);
        }

        public static unsafe ulong LoftSolid(ref ulong firstId, int count)
        {
            var obj = new CadObject();
            fixed (ulong* ids = &firstId)
                for (int i = 0; i < count; i++)
                    obj.Points.AddRange(Objects[ids[i]].Points);
            return Add(obj);
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            var obj = Objects[id];
            obj.Points = obj.Points.ConvertAll(p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            var obj = Objects[id];
            obj.Points = obj.Points.ConvertAll(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value)
        {
            CCreateObject.Objects[id].XData[name] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = new[] { r, g, b };
        }
    }
}
