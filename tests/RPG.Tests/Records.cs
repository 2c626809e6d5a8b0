/*
 * Supports the record tests. Fill walks a record's public fields by reflection and gives each
 * saved one a fresh value, recursing into arrays, lists and nested records. Save and Load run a
 * writer and a reading constructor over a memory stream. AssertSame walks two objects the same way
 * and fails with the path of the first field that differs. Fill and AssertSame both decide through
 * Saved, so they set and compare the same fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using RPG;
using Xunit;

namespace RPG.Tests
{
    /// <summary>
    /// Fills records with values other than their defaults, saves and loads them,
    /// and compares them field by field.
    /// </summary>
    static class Records
    {
        // Fields that are not in the file format.
        static readonly HashSet<string> NotSaved = new HashSet<string> { "passages", "test_battlers", "events" };
        /// <summary>
        /// Nested records at this depth get empty arrays and lists, which bounds the fill where
        /// records hold lists of records. Depth grows only when a nested record is made.
        /// </summary>
        const int MaxDepth = 5;
        /// <summary>
        /// A shared counter: the first value handed out is 1001 and each later one is one more, so
        /// no two filled fields share a number.
        /// </summary>
        static int next = 1000;

        // distinct values, also when test classes fill records in parallel
        static int Next() => Interlocked.Increment(ref next);

        // a command's digested parameters (object[]) are not saved either
        static bool Saved(FieldInfo field)
        {
            return !NotSaved.Contains(field.Name) && field.FieldType != typeof(object[]);
        }

        public static T Fill<T>(T record) where T : class
        {
            return (T)FillObject(record, 0);
        }

        /// <summary>
        /// Only public instance fields are set; properties and private state keep what the
        /// constructor gave them.
        /// </summary>
        static object FillObject(object record, int depth)
        {
            foreach (FieldInfo field in record.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!Saved(field))
                    continue;
                // a command's types name the kinds of its parameters: 0 is an int
                object value = field.Name == "types" ? new int[] { 0 } : Make(field.FieldType, field.GetValue(record), depth);
                field.SetValue(record, value);
            }
            return record;
        }

        static object Make(Type type, object current, int depth)
        {
            if (type == typeof(int)) return Next();
            // Shifting by 33 leaves the low 32 bits zero, as in 1001 << 33, so a long that is
            // saved or read as an int comes back as 0 and fails the compare.
            if (type == typeof(long)) return (long)Next() << 33;
            // The .5 makes a float that loses its fraction on the way through differ from the
            // original.
            if (type == typeof(float)) return Next() + 0.5f;
            // Flips the current value; array and list elements pass null and get true.
            if (type == typeof(bool)) return current == null || !(bool)current;
            if (type == typeof(char)) return 'B';
            if (type == typeof(string)) return "v" + Next();
            // Picks the enum value one past the current one, or 1 for elements. Enum.ToObject
            // accepts a number even when no member has it.
            if (type.IsEnum) return Enum.ToObject(type, current == null ? 1 : (int)current + 1);
            // Any other type is a collection or a nested record. Collections get two elements
            // until MaxDepth is reached, then none.
            int count = depth < MaxDepth ? 2 : 0;
            if (type.IsArray)
            {
                Array arr = Array.CreateInstance(type.GetElementType(), count);
                for (int i = 0; i < count; i++)
                    arr.SetValue(Make(type.GetElementType(), null, depth), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < count; i++)
                    list.Add(Make(type.GetGenericArguments()[0], null, depth));
                return list;
            }
            // A nested record is made with its public parameterless constructor and filled one
            // level deeper.
            return FillObject(Activator.CreateInstance(type), depth + 1);
        }

        public static byte[] Save(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            write(new BinaryWriter(ms));
            return ms.ToArray();
        }

        /// <summary>Reads bytes back and checks that the reader used all of them.</summary>
        public static T Load<T>(byte[] bytes, Func<BinaryReader, T> read)
        {
            MemoryStream ms = new MemoryStream(bytes);
            T result = read(new BinaryReader(ms));
            // A reader that stops early leaves Position short of Length and fails here. One that
            // reads too far throws from the BinaryReader instead.
            Assert.Equal(ms.Length, ms.Position);
            return result;
        }

        /// <summary>
        /// path grows with each step, as in record.pages[1].list[0].ints[0], so a failure names the
        /// field that differs.
        /// </summary>
        public static void AssertSame(object expected, object actual, string path = "record")
        {
            if (expected == null || actual == null)
            {
                // Null matches only null.
                Assert.True(expected == actual, path);
                return;
            }
            Type type = expected.GetType();
            Assert.True(type == actual.GetType(), path);
            // Primitives, enums and strings compare with Equals, so floats must match exactly.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                Assert.True(expected.Equals(actual), path + ": " + expected + " != " + actual);
            }
            else if (expected is IList list)
            {
                // Arrays take this branch as well, since they implement IList. Counts must match
                // before elements are compared by index.
                IList other = (IList)actual;
                Assert.True(list.Count == other.Count, path + ".Count");
                for (int i = 0; i < list.Count; i++)
                    AssertSame(list[i], other[i], path + "[" + i + "]");
            }
            else
            {
                // Other objects compare their saved public fields one by one, the same set that
                // Fill wrote.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (Saved(field))
                        AssertSame(field.GetValue(expected), field.GetValue(actual), path + "." + field.Name);
                }
            }
        }
    }
}
