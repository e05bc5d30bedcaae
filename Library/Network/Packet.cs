/*
 * Turns packets into bytes and back by reflection. GetBytes writes a two-byte type id and then
 * each member through WriteValue. Read looks the id up, creates that type and fills it through
 * ReadValue. Both directions use the same cached member list per type, so the reader consumes
 * members in exactly the order the writer produced them. WriteValue and ReadValue recurse into
 * arrays, lists, dictionaries and nested objects and must stay mirror images of each other.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Drawing;
using System.Reflection;

namespace Library.Network
{
    /// <summary>A message between client and server: its type id, then its public fields in declaration order.</summary>
    public abstract class Packet
    {
        /// <summary>Type id = position among the Library's non-abstract packet types, ordered by FullName.</summary>
        private static readonly Type[] Types = typeof(Packet).Assembly.GetTypes()
            .Where(x => x.IsSubclassOf(typeof(Packet)) && !x.IsAbstract).OrderBy(x => x.FullName, StringComparer.Ordinal).ToArray();
        /// <summary>
        /// A packet's id is its index in Types, kept as a ushort because GetBytes writes it in two
        /// bytes.
        /// </summary>
        private static readonly Dictionary<Type, ushort> Ids = Types.Select((x, i) => new KeyValuePair<Type, ushort>(x, (ushort)i)).ToDictionary(x => x.Key, x => x.Value);
        /// <summary>
        /// Filled lazily on first use of each type, from whichever thread gets there first.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, MemberInfo[]> Members = new ConcurrentDictionary<Type, MemberInfo[]>();

        public byte[] GetBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream);
                // A Packet subclass from another assembly has no entry here and throws
                // KeyNotFoundException.
                writer.Write(Ids[GetType()]);
                WriteMembers(writer, GetType(), this);
                return stream.ToArray();
            }
        }

        public static Packet Read(byte[] data)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            // An id past the end of Types, a type without a public parameterless constructor, or
            // data that ends early all throw, and in BaseConnection's receive loop that ends the
            // connection.
            Packet packet = (Packet)Activator.CreateInstance(Types[reader.ReadUInt16()]);
            ReadMembers(reader, packet.GetType(), packet);
            return packet;
        }

        /// <summary>Public fields, then public read/write properties, in MetadataToken order.</summary>
        private static MemberInfo[] GetMembers(Type type) => Members.GetOrAdd(type, t =>
            t.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
            .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.GetGetMethod() != null && x.GetSetMethod() != null && x.GetIndexParameters().Length == 0))
            .OrderBy(x => x.MetadataToken).ToArray());

        private static void WriteMembers(BinaryWriter writer, Type type, object value)
        {
            foreach (MemberInfo member in GetMembers(type))
                if (member is FieldInfo field) WriteValue(writer, field.FieldType, field.GetValue(value));
                else WriteValue(writer, ((PropertyInfo)member).PropertyType, ((PropertyInfo)member).GetValue(value));
        }

        private static object ReadMembers(BinaryReader reader, Type type, object value)
        {
            foreach (MemberInfo member in GetMembers(type))
                if (member is FieldInfo field) field.SetValue(value, ReadValue(reader, field.FieldType));
                else ((PropertyInfo)member).SetValue(value, ReadValue(reader, ((PropertyInfo)member).PropertyType));
            // Returning the object matters for structs, because the boxed copy passed in is the
            // one that was filled and ReadValue hands it back.
            return value;
        }

        /// <summary>
        /// Only List&lt;T&gt; itself counts, and other generic collections fall through to
        /// member-by-member writing.
        /// </summary>
        private static bool IsList(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);

        /// <summary>Writes a value of the declared type; reference types start with a not-null flag.</summary>
        public static void WriteValue(BinaryWriter writer, Type type, object value)
        {
            // Strings, arrays, lists and classes get a one-byte flag. A null string is the single
            // byte 0, while "ab" is 1, then BinaryWriter's length prefix 2, then its two
            // characters.
            if (!type.IsValueType)
            {
                writer.Write(value != null);
                if (value == null) return;
            }
            // An enum backed by byte writes one byte, and because enums are value types they never
            // get the null flag.
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
                value = Convert.ChangeType(value, type);
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: writer.Write((bool)value); return;
                case TypeCode.Char: writer.Write((char)value); return;
                case TypeCode.SByte: writer.Write((sbyte)value); return;
                case TypeCode.Byte: writer.Write((byte)value); return;
                case TypeCode.Int16: writer.Write((short)value); return;
                case TypeCode.UInt16: writer.Write((ushort)value); return;
                case TypeCode.Int32: writer.Write((int)value); return;
                case TypeCode.UInt32: writer.Write((uint)value); return;
                case TypeCode.Int64: writer.Write((long)value); return;
                case TypeCode.UInt64: writer.Write((ulong)value); return;
                case TypeCode.Single: writer.Write((float)value); return;
                case TypeCode.Double: writer.Write((double)value); return;
                case TypeCode.Decimal: writer.Write((decimal)value); return;
                case TypeCode.String: writer.Write((string)value); return;
                // ToBinary keeps the DateTimeKind, so DateTime.FromBinary on the reading side
                // restores it.
                case TypeCode.DateTime: writer.Write(((DateTime)value).ToBinary()); return;
            }
            // Types not listed, such as System.Drawing.Point, fall to WriteMembers at the end and
            // are written as their public read/write members, so Point goes as its X and Y ints.
            if (type == typeof(TimeSpan)) writer.Write(((TimeSpan)value).Ticks);
            else if (type == typeof(Color)) writer.Write(((Color)value).ToArgb());
            else if (type.IsArray || IsList(type))
            {
                // The element type comes from the declared type, not from the items. A List<int>
                // holding 5 and 7 writes flag 1, count 2, then 5 and 7, which is 13 bytes.
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)value;
                writer.Write(list.Count);
                foreach (object item in list) WriteValue(writer, element, item);
            }
            else if (value is IDictionary dictionary)
            {
                // This branch tests the runtime value, while ReadValue tests the declared type.
                // Keys and values are written with the declared generic arguments.
                Type[] arguments = type.GetGenericArguments();
                writer.Write(dictionary.Count);
                foreach (DictionaryEntry entry in dictionary)
                {
                    WriteValue(writer, arguments[0], entry.Key);
                    WriteValue(writer, arguments[1], entry.Value);
                }
            }
            else WriteMembers(writer, type, value);
        }

        public static object ReadValue(BinaryReader reader, Type type)
        {
            // Mirrors WriteValue step by step, and a false flag returns null without reading
            // further.
            if (!type.IsValueType && !reader.ReadBoolean()) return null;
            if (type.IsEnum) return Enum.ToObject(type, ReadValue(reader, Enum.GetUnderlyingType(type)));
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return reader.ReadBoolean();
                case TypeCode.Char: return reader.ReadChar();
                case TypeCode.SByte: return reader.ReadSByte();
                case TypeCode.Byte: return reader.ReadByte();
                case TypeCode.Int16: return reader.ReadInt16();
                case TypeCode.UInt16: return reader.ReadUInt16();
                case TypeCode.Int32: return reader.ReadInt32();
                case TypeCode.UInt32: return reader.ReadUInt32();
                case TypeCode.Int64: return reader.ReadInt64();
                case TypeCode.UInt64: return reader.ReadUInt64();
                case TypeCode.Single: return reader.ReadSingle();
                case TypeCode.Double: return reader.ReadDouble();
                case TypeCode.Decimal: return reader.ReadDecimal();
                case TypeCode.String: return reader.ReadString();
                case TypeCode.DateTime: return DateTime.FromBinary(reader.ReadInt64());
            }
            if (type == typeof(TimeSpan)) return new TimeSpan(reader.ReadInt64());
            if (type == typeof(Color)) return Color.FromArgb(reader.ReadInt32());
            if (type.IsArray)
            {
                // A negative count makes Array.CreateInstance throw, and a count of 0 yields an
                // empty array.
                Array array = Array.CreateInstance(type.GetElementType(), reader.ReadInt32());
                for (int i = 0; i < array.Length; i++) array.SetValue(ReadValue(reader, type.GetElementType()), i);
                return array;
            }
            if (IsList(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                // Counts down from the sent count, so a count of 0 or less adds nothing.
                for (int i = reader.ReadInt32(); i > 0; i--) list.Add(ReadValue(reader, type.GetGenericArguments()[0]));
                return list;
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
                Type[] arguments = type.GetGenericArguments();
                // A duplicate key in the data makes Add throw.
                for (int i = reader.ReadInt32(); i > 0; i--) dictionary.Add(ReadValue(reader, arguments[0]), ReadValue(reader, arguments[1]));
                return dictionary;
            }
            // Any other type is built with its parameterless constructor and filled member by
            // member, which is how nested objects and Point are read.
            return ReadMembers(reader, type, Activator.CreateInstance(type));
        }
    }
}
