/*
 * Pins down the SystemMA extension methods: null defaults, numbers read and written with dots for
 * thousands and a comma for decimals, names taken from backslash paths, directory copying, SQL
 * expression text, MD5, rounding away from zero, casing, bool and byte conversion, binary
 * serialization and Edit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class SystemMATests
{
    [Fact]
    public void NullDefaults()
    {
        Assert.True(((object)null).IsNull());
        Assert.True("".IsNullStr());
        // The empty string counts as empty text, but a single space does not.
        Assert.False(" ".IsNullStr());
        Assert.Equal("", ((string)null).NullDefault());
        Assert.Equal("", ((object)null).NullDefaultStr());
        Assert.Equal(0, ((int?)null).NullDefault());
        Assert.Equal(5, ((int?)5).NullDefault());
        // For bool? the default comes back as a nullable holding false, hence .Value.
        Assert.False(((bool?)null).NullDefault().Value);
        Assert.Equal(0d, ((double?)null).NullDefault());
        // A null list becomes a new list, not null.
        Assert.NotNull(((List<int>)null).NullDefault());
    }

    [Fact]
    public void TextToNumbersInTheDotThousandsCommaDecimalNotation()
    {
        Assert.Equal(1234, "1.234".StrToIntMA());
        Assert.Equal(1234567890123L, "1.234.567.890.123".StrToLongMA());
        Assert.Equal((short)-1234, "-1.234".StrToShortMA());
        Assert.Equal((byte)200, "200".StrToByteMA());
        // Text out of the target type's range, or not a number, gives null rather than an
        // exception.
        Assert.Null("300".StrToByteMA());
        Assert.Null("abc".StrToIntMA());
        Assert.Null(((string)null).StrToIntMA());
        Assert.Equal(1234.5f, "1.234,5".StrToFloatMA());
        Assert.Equal(1234.25m, "1.234,25".StrToDecimalMA());
        Assert.Equal(1234.5, "1.234,5".StrToDoubleMA());
        // A number without a comma reads as a whole number.
        Assert.Equal(12d, "12".StrToDoubleMA());
        Assert.Equal(-1.5f, "-1,5".StrToFloatMA());
        Assert.Equal(-1.5m, "-1,5".StrToDecimalMA());
        Assert.Equal(-1.5, "-1,5".StrToDoubleMA());
        Assert.Equal(-0.5, "-0,5".StrToDoubleMA());
        Assert.Null("abc".StrToDoubleMA());
    }

    [Fact]
    public void NumbersToTheDotThousandsCommaDecimalNotation()
    {
        Assert.Equal("1.234.567", 1234567.DivideInt());
        Assert.Equal("-1.234.567", (-1234567).DivideInt());
        Assert.Equal("-123.456", (-123456).DivideInt());
        Assert.Equal("999", 999.DivideInt());
        Assert.Equal("", ((int?)null).DivideInt());
        // Digits past the requested places are cut, not rounded: 1234.5678 gives ,56 with two
        // places and ,567 with three.
        Assert.Equal("1.234,56", 1234.5678.DivideDouble());
        Assert.Equal("1.234,567", 1234.5678.DivideDouble(3));
        Assert.Equal("-1.234,5", (-1234.5f).DivideFloat());
        // The string overload reads the comma as the decimal mark before reformatting.
        Assert.Equal("1.234.567,89", "1234567,891".DivideFloat());
    }

    [Fact]
    public void FileAndPathNamesSplitOnBackslashes()
    {
        // The name is the text after the last backslash without its last dot part, so
        // report.final.txt loses only .txt.
        Assert.Equal("report.final", @"C:\data\report.final.txt".FileSafeName());
        Assert.Equal("readme", @"C:\data\readme".FileSafeName());
        Assert.Equal("txt", @"C:\data\report.final.txt".FileTypeName());
        // A trailing backslash is ignored and the last folder name is returned.
        Assert.Equal("data", @"C:\users\data\".DirectorySafeName());
        // Forward slashes become backslashes and repeated ones collapse to one, except the leading
        // double backslash of a network path.
        Assert.Equal(@"\\server\share\dir\file", @"\\server//share\\dir/file".ClearPath());
        Assert.Equal(@"C:\dir\file", "C:/dir//file".ClearPath());
    }

    [Fact]
    public void DirectoryCopyCopiesFilesAndSubfoldersWrittenAsBuffers()
    {
        var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        var source = Path.Combine(root, "source");
        Directory.CreateDirectory(Path.Combine(source, "sub"));
        Path.Combine(source, "a.bin").FileWriteBuffer(new byte[] { 1, 2, 3 });
        Path.Combine(source, "sub", "b.bin").FileWriteBuffer(new byte[] { 4, 5 });
        try
        {
            source.DirectoryCopy(Path.Combine(root, "all"));
            // Passing false copies only the top-level files and leaves subfolders out.
            source.DirectoryCopy(Path.Combine(root, "top"), false);

            Assert.Equal(new byte[] { 1, 2, 3 }, Path.Combine(root, "all", "a.bin").FileReadBuffer());
            Assert.Equal(new byte[] { 4, 5 }, Path.Combine(root, "all", "sub", "b.bin").FileReadBuffer());
            Assert.True(File.Exists(Path.Combine(root, "top", "a.bin")));
            Assert.False(Directory.Exists(Path.Combine(root, "top", "sub")));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void SqlExpressionText()
    {
        Assert.Equal("(CASE WHEN (Name) IS NULL THEN '' ELSE (Name) END)", "Name".SqlCaseNullMA());
        Assert.Equal("CONVERT(NVARCHAR(50), (Name))", "Name".SqlConvertStringMA());
        // The string conversion uses a fixed NVARCHAR(50); the decimal one takes precision and
        // scale from its arguments.
        Assert.Equal("CONVERT(DECIMAL(10, 3), (Price))", "Price".SqlConvertDecimalMA(10, 3));
    }

    [Fact]
    public void Md5FromStringGivesTheKnownDigest()
    {
        // The digest comes out as lowercase hexadecimal.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".Md5FromString());
    }

    [Fact]
    public void RoundingAwayFromZero()
    {
        Assert.Equal(2.5f, 2.45f.FloatPlaces(1));
        // Ties go away from zero: 1.125 gives 1.13, -1.125 gives -1.13 and 2.5 gives 3, where
        // rounding half to even would give 1.12 and 2.
        Assert.Equal(1.13m, 1.125m.DecimalPlaces(2));
        Assert.Equal(-1.13m, (-1.125m).DecimalPlaces(2));
        Assert.Equal(3d, 2.5.DoublePlaces(0));
        Assert.Equal(0d, ((double?)null).DoublePlaces(2));
    }

    [Fact]
    public void UpperFirstCharAndUpperWords()
    {
        // Only the first character changes and the rest keeps its case, unlike UpperWords, which
        // lowers the rest of each word.
        Assert.Equal("Hello world", "hello world".UpperFirstChar());
        // With true, leading spaces are dropped before the first letter is raised; whitespace
        // alone gives empty text.
        Assert.Equal("Hi", "  hi ".UpperFirstChar(true).TrimEnd());
        Assert.Equal("", ((string)null).UpperFirstChar());
        Assert.Equal("", "   ".UpperFirstChar(true));
        Assert.Equal("Hello Big World", "hELLO big WORLD".UpperWords());
    }

    [Fact]
    public void BoolText()
    {
        Assert.Equal("true", true.BoolToStr());
        Assert.Equal("false", false.BoolToStr());
        // Parsing ignores case, and "yes" and null read as false.
        Assert.True("TRUE".StrToBoolMA());
        Assert.False("yes".StrToBoolMA());
        Assert.False(((string)null).StrToBoolMA());
        // Text is encoded as UTF-8, so ü takes two bytes.
        Assert.Equal(new byte[] { 0xC3, 0xBC }, "ü".StrToByteArrayMA());
    }

    [Fact]
    public void ObjectToByteArrayRoundTrip()
    {
        var value = new Dictionary<string, int> { { "a", 1 }, { "b", 2 } };

        var back = value.ObjectToByteArray().ByteArrayToObject<Dictionary<string, int>>();

        Assert.Equal(value, back);
    }

    [Fact]
    public void EditRunsEveryChangeOnTheSameObject()
    {
        var list = new List<int>();

        // Both overloads run each change on the list itself, in order, and the first returns that
        // same list.
        var same = list.Edit(o => { o.Add(1); return o; }, o => { o.Add(2); return o; });
        list.Edit(new SystemMA.EditDel<List<int>>(o => o.Add(3)));

        Assert.Same(list, same);
        Assert.Equal(new[] { 1, 2, 3 }, list);
    }
}
