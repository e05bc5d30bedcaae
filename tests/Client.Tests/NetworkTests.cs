/*
 * Two checks on the network layer. The first writes a packet with every supported field kind
 * through Packet.WriteValue and reads it back with ReadValue. The second opens a GameSession in
 * SEnvir mode, enters the game, stops the server, and watches the client report the disconnect and
 * begin reconnecting.
 */
using System.Drawing;
using Client.Envir;
using Library.Network;
using Server;

namespace Client.Tests
{
    /// <summary>
    /// In the Settings collection because GameSession changes the shared client globals.
    /// </summary>
    [Collection("Settings")]
    public class NetworkTests
    {
        /// <summary>
        /// Has both a field and a property; the round trip shows both are carried.
        /// </summary>
        public class Inner
        {
            public int Number;
            public string Text { get; set; }
        }

        public class AllFields : Packet
        {
            public bool Bool; public byte Byte; public short Short; public int Int; public uint UInt; public long Long;
            /// <summary>
            /// Null is left unset to show a null string comes back null.
            /// </summary>
            public float Float; public double Double; public decimal Decimal; public string Text, Null;
            public DateTime Date; public TimeSpan Span; public DayOfWeek Enum; public Color Colour; public Point Point;
            public List<Inner> List; public int[] Array; public Dictionary<DayOfWeek, int> Dictionary; public Inner Object;
        }

        [Fact]
        public void APacketWithEachFieldTypeSurvivesAWriteAndARead()
        {
            AllFields a = new AllFields
            {
                Bool = true, Byte = 200, Short = -300, Int = -70000, UInt = 4000000000, Long = -5000000000L, Float = 1.5F, Double = -2.25,
                Decimal = 3.125M, Text = "Łuk", Date = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), Span = TimeSpan.FromMinutes(90),
                Enum = DayOfWeek.Friday, Colour = Color.FromArgb(10, 20, 30, 40), Point = new Point(-3, 4),
                List = new List<Inner> { new Inner { Number = 5, Text = "five" }, null }, Array = new[] { 1, 2 },
                Dictionary = new Dictionary<DayOfWeek, int> { [DayOfWeek.Monday] = 7 }, Object = new Inner { Number = 9 },
            };
            MemoryStream stream = new MemoryStream();
            Packet.WriteValue(new BinaryWriter(stream), typeof(AllFields), a);
            // Rewinds so reading starts at the first byte written.
            stream.Position = 0;
            AllFields b = (AllFields)Packet.ReadValue(new BinaryReader(stream), typeof(AllFields));

            Assert.Equal((a.Bool, a.Byte, a.Short, a.Int, a.UInt, a.Long, a.Float, a.Double, a.Decimal, a.Text), (b.Bool, b.Byte, b.Short, b.Int, b.UInt, b.Long, b.Float, b.Double, b.Decimal, b.Text));
            // Colours are compared by ARGB value, because Color equality also compares how the
            // colour was made.
            Assert.Equal((a.Date, a.Date.Kind, a.Span, a.Enum, a.Colour.ToArgb(), a.Point), (b.Date, b.Date.Kind, b.Span, b.Enum, b.Colour.ToArgb(), b.Point));
            Assert.Null(b.Null);
            Assert.Equal((5, "five"), (b.List[0].Number, b.List[0].Text));
            Assert.Null(b.List[1]);
            Assert.Equal(a.Array, b.Array);
            Assert.Equal(a.Dictionary, b.Dictionary);
            Assert.Equal((9, null), (b.Object.Number, b.Object.Text));
            // Reading consumed exactly the bytes that were written.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void ClientEntersTheGameAgainstTheStandInAndSaysWhenItCannotConnect()
        {
            using (new GameSession())
            {
                // Set on the server before the client asks, so the start information carries it.
                SEnvir.Player.Gold = 1234;
                // Wait's result is not checked; the assertion below fails if the information never
                // came.
                GameSession.Wait(() => CEnvir.StartInformation != null);
                Assert.Equal(("Hero", 1234L, new Point(100, 100)), (CEnvir.StartInformation.Name, CEnvir.StartInformation.Gold, CEnvir.StartInformation.Location));

                SEnvir.Stop();
                GameSession.Wait(() => CEnvir.Connection == null);
                Assert.Equal("Disconnected from server Reason: Unknown", CEnvir.ConnectionMessage);
                // Reset, as in the GameSession constructor, before waiting for the first reconnect
                // attempt.
                CEnvir.ConnectionTime = DateTime.MinValue;
                GameSession.Wait(() => CEnvir.ConnectionMessage.Contains("Attempt:1"));
                Assert.Null(CEnvir.Connection);
                Assert.StartsWith("Attempting to connect to the server. Attempt:1 (", CEnvir.ConnectionMessage);
            }
        }
    }
}
