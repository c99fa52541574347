/*
 * Static helpers over lists and point arrays. ListSort reorders a StudentInfo list in place by one
 * property chosen by name. getRectStartPoint and getRectEndPoint give the two opposite corners of
 * the axis-aligned box that encloses a set of points. The methods share no state and can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace eBag.Helper
{
    class ArrayTools
    {
        /// <summary>
        /// Compares the property values as strings through ToString, so numbers sort as text: "10"
        /// comes before "9" under asc. A null or empty rule, or any rule other than asc or desc in
        /// any letter case, leaves the list untouched.
        /// </summary>
        public static void ListSort(ref System.Collections.Generic.List<eBag.DataStruct.StudentInfo> infoList
            , string field,string rule)
        {
            if (!string.IsNullOrEmpty(rule))
            { 
                if (rule.ToLower().Equals("desc") || rule.ToLower().Equals("asc"))
                {
                    try
                    {
                        infoList.Sort(delegate (eBag.DataStruct.StudentInfo info1, eBag.DataStruct.StudentInfo info2)
                        {
                            Type t = typeof(eBag.DataStruct.StudentInfo);
                            // The property is looked up by its exact name inside every comparison;
                            // an unknown field leaves propertyInfo null, and the exception that
                            // Sort then raises is only logged by the catch below.
                            var propertyInfo = t.GetProperty(field);
                            if (rule.ToLower().Equals("asc"))
                            {
                                return (propertyInfo.GetValue(info1, null).ToString()).CompareTo(propertyInfo.GetValue(info2, null).ToString());
                            }
                            else
                            {
                                return (propertyInfo.GetValue(info2, null).ToString()).CompareTo(propertyInfo.GetValue(info1, null).ToString());
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        AppEn.Log(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns (smallest X, smallest Y); despite the names, minY holds X and left holds Y.
        /// Example: (3,5) and (1,8) give (1,5). An empty array gives (0,0).
        /// </summary>
        public static Point getRectStartPoint(Point[] points)
        {
            if (points.Length == 0)
            {
                return new Point(0, 0);
            }
            int left = points[0].Y;
            int minY = points[0].X;
            for(int i = 0; i < points.Length; i++)
            {
                if (points[i].X < minY)
                {
                    minY = points[i].X;
                }
                if (points[i].Y < left)
                {
                    left = points[i].Y;
                }
            }
            return new Point(minY, left);
        }

        /// <summary>
        /// Mirror of getRectStartPoint that returns (largest X, largest Y): (3,5) and (1,8) give
        /// (3,8), and an empty array gives (0,0).
        /// </summary>
        public static Point getRectEndPoint(Point[] points)
        {
            if (points.Length == 0)
            {
                return new Point(0, 0);
            }
            int right = points[0].Y;
            int maxY = points[0].X;
            for (int i = 0; i < points.Length; i++)
            {
                if (points[i].X > maxY)
                {
                    maxY = points[i].X;
                }
                if (points[i].Y > right)
                {
                    right = points[i].Y;
                }
            }
            return new Point(maxY, right);
        }
        
    }
}
