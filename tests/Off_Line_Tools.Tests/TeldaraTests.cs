/*
 * Checks the TELDARA library behaviour the program relies on: conversions with fallbacks, string
 * filtering and joining, DES hex encryption, ini files, directory moves, an XML entity store,
 * sorting and byte-size conversion. xUnit builds a new instance for each test, so every test gets
 * its own temporary folder, which Dispose removes afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TELDARA.ENCRYPT;
using TELDARA.ENUM;
using TELDARA.IO.FileDirectory;
using TELDARA.IO.Ini;
using TELDARA.SYSTEM.Convert;
using TELDARA.SYSTEM.Math;
using TELDARA.SYSTEM.Sort;
using TELDARA.SYSTEM.String;
using TELDARA.XML;
using Xunit;

namespace Off_Line_Tools.Tests
{
    // The rules of the TELDARA library (001) that the program rests on.
    public class TeldaraTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique per test, and it is not created here: tests create it
        /// themselves or let the library create it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "teldara_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The existence check is needed because tests such as the conversion ones never create the
        /// folder.
        /// </summary>
        public void Dispose() { if (Directory.Exists(dir)) Directory.Delete(dir, true); }

        public class Goods { public string Code { get; set; } public string Name { get; set; } }

        [Fact]
        public void ConversionFallsBackToTheDefaultAndThrowsWithoutOne()
        {
            Assert.Equal(7, ConvertInstance.ToInt32("x", 7));
            // 40000 exceeds the Int16 maximum of 32767, so the fallback 3 is returned instead of
            // an overflow.
            Assert.Equal((short)3, ConvertInstance.ToInt16("40000", 3));
            Assert.Equal(2.5, ConvertInstance.ToDouble(null, 2.5));
            Assert.Equal(12L, ConvertInstance.ToInt64(" 12 ", 0));
            // Without a default, bad input throws exactly System.Exception, since Assert.Throws
            // does not accept derived types.
            Assert.Throws<Exception>(() => ConvertInstance.ToDecimal("abc"));
            Assert.Equal(9, ConvertInstance.ChangeType("9", typeof(int)));
            Assert.Equal(5L, ConvertInstance.ChangeType(5, typeof(long)));
        }

        [Fact]
        public void OleDbConnectionMadeFromADatabaseFileOpensIt()
        {
            Directory.CreateDirectory(dir);
            // A zero-byte file is enough for the constructor to return an already opened
            // connection.
            File.WriteAllBytes(Path.Combine(dir, "local.mdb"), new byte[0]);
            Assert.Equal(System.Data.ConnectionState.Open, new TELDARA.DATA.OleDb.CommonOleDBConnection(Path.Combine(dir, "local.mdb")).Connection.State);
        }

        [Fact]
        public void StringFilterDropsSpecialCharactersOfAllThreeSets()
        {
            // Spaces, ASCII punctuation, full-width brackets and line breaks are all removed.
            Assert.Equal("abcd", StringFilterInstance.FilterString("a b!c（d）\r\n"));
            Assert.True(StringFilterInstance.IsExistsSpecialString("甲；乙"));
            Assert.False(StringFilterInstance.IsExistsSpecialString("甲乙ab12"));
            // The result for "a;" is unchanged, so a lone ';' is not stripped and the second
            // argument does not act as a plain character set.
            Assert.Equal("a", StringHelperInstance.TrimEnd("a,,;", ",;"));
            Assert.Equal("a;", StringHelperInstance.TrimEnd("a;", ",;"));
            // Passing true wraps each item in single quotes before joining.
            Assert.Equal("'a','b'", StringHelperInstance.Join(",", new[] { "a", "b" }, true));
        }

        [Fact]
        public void DesRoundTripsThroughLowerCaseHex()
        {
            var des = new EncryptClassForDES();
            byte[] plain = Encoding.UTF8.GetBytes("投标文件 bid 2024");
            string hex = des.Encrypt(plain);
            // The text is 21 UTF-8 bytes (four CJK characters of three bytes plus nine ASCII), so
            // the output is whole 8-byte DES blocks written as 16 lowercase hex digits each.
            Assert.Matches("^([0-9a-f]{16})+$", hex);
            Assert.Equal(plain, des.Decrypt(hex));
            // Empty input is rejected with an exception rather than producing an empty string.
            Assert.Throws<Exception>(() => des.Encrypt(new byte[0]));
        }

        [Fact]
        public void IniValuesAreWrittenReadAndRemovedBySectionAndKey()
        {
            string file = Path.Combine(dir, "conf", "a.ini");
            var ini = new APIIniManager(file);
            // The constructor creates the missing conf folder and the file.
            Assert.True(File.Exists(file));
            ini.WriteValue("s", "count", 42);
            ini["s", "name"] = "张三";
            Assert.Equal(42, ini.ReadValue<int>("s", "count"));
            // A fresh manager on the same path proves the value, non-ASCII included, reached the
            // disk.
            Assert.Equal("张三", new APIIniManager(file)["s", "name"]);
            Assert.Null(ini["s", "none"]);
            ini.RemoveValue("s", "count");
            Assert.False(ini.Contains("s", "count"));
            // This setting is bound to the section "other", so its Clear must leave section "s"
            // untouched.
            var other = new APIIniSetting(file, "other");
            other["x"] = "1";
            other.Clear();
            Assert.False(other.Contains("x"));
            Assert.True(ini.Contains("s", "name"));
        }

        [Fact]
        public void DirectoryMoveOntoItselfOrFromAMissingSourceKeepsTheFolder()
        {
            string d = Path.Combine(dir, "Abc"), a = Path.Combine(d, "a.txt");
            Directory.CreateDirectory(d);
            File.WriteAllText(a, "a");
            // A trailing separator still names the same folder, so this move onto itself must not
            // lose the file.
            DirectoryInstance.Move(d + Path.DirectorySeparatorChar, d);
            Assert.True(File.Exists(a));
            // A missing source throws and leaves the target folder as it was.
            Assert.Throws<DirectoryNotFoundException>(() => DirectoryInstance.Move(Path.Combine(dir, "none"), d));
            Assert.True(File.Exists(a));
            // On Linux a case-only rename is a real move.
            DirectoryInstance.Move(d, Path.Combine(dir, "abc"));
            Assert.True(File.Exists(Path.Combine(dir, "abc", "a.txt")));
        }

        [Fact]
        public void XmlEntityStoreAddsSelectsByConditionUpdatesAndRemoves()
        {
            var store = new XmlEntityBase(Path.Combine(dir, "e.xml"));
            store.Add("Goods", new Goods { Code = "1", Name = "pen" });
            store.Add<Goods>("Goods", new[] { new Goods { Code = "2", Name = "ink" }, new Goods { Code = "3", Name = "pen" } });
            Assert.Empty(store.SelectAll<Goods>("Other"));
            // Only the non-null Name of the condition is matched, and results keep insertion
            // order.
            Assert.Equal(new[] { "1", "3" }, store.SelectByCondition("Goods", new Goods { Name = "pen" }).Select(g => g.Code));
            // The record is found by its Code alone and replaced by the second object.
            store.Update("Goods", new Goods { Code = "2" }, new Goods { Code = "2", Name = "ink2" });
            store.Add("Goods", new Goods { Code = "4", Name = "children's pen" });
            // The apostrophe checks that quote characters in a condition value still match.
            Assert.Equal("4", store.SelectByCondition("Goods", new Goods { Name = "children's pen" }).Single().Code);
            store.Remove("Goods", new Goods { Name = "children's pen" });
            store.Remove("Goods", new Goods { Name = "pen" });
            // Reopening from the file shows the removals were saved; only Code 2 survives.
            var left = new XmlEntityBase(Path.Combine(dir, "e.xml")).SelectAll<Goods>("Goods");
            Assert.Equal("2:ink2", string.Join(",", left.Select(g => g.Code + ":" + g.Name)));
        }

        [Fact]
        public void SortOrdersBothWays()
        {
            var sort = new Sort();
            Assert.Equal(new[] { 1, 2, 3, 5 }, sort.BubbleSort(new[] { 3, 1, 5, 2 }, EnumList.SortType.Asc));
            Assert.Equal(new[] { 5, 3, 2, 1 }, sort.SelectSort(new[] { 3, 1, 5, 2 }, EnumList.SortType.Desc));
            // The same methods sort char arrays as well as ints.
            Assert.Equal("dcba", new string(sort.BubbleSort("bdac".ToCharArray(), EnumList.SortType.Desc)));
            Assert.Equal("abcd", new string(sort.SelectSort("bdac".ToCharArray(), EnumList.SortType.Asc)));
        }

        [Fact]
        public void ByteSizesConvertByPowersOf1024RoundedToThreePlaces()
        {
            Assert.Equal(1.5, ByteConversion.Convert(1536, EnumList.ByteType.B, EnumList.ByteType.KB));
            Assert.Equal(2048, ByteConversion.Convert(2, EnumList.ByteType.MB, EnumList.ByteType.KB));
            // 1 / 1024 = 0.0009765…, which rounds to 0.001 at three places.
            Assert.Equal(0.001, ByteConversion.Convert(1, EnumList.ByteType.B, EnumList.ByteType.KB));
            // A negative size yields 0 rather than a negative result.
            Assert.Equal(0, ByteConversion.Convert(-5, EnumList.ByteType.GB, EnumList.ByteType.B));
        }
    }
}
