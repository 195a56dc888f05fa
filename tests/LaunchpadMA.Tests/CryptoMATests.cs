/*
 * Checks the CryptoDataMA byte tables: a random certificate is a one-to-one map of the 256 byte
 * values and prints as C# source, and both a random table and the fixed Certificate1 carry a
 * buffer, a string and a serialized list through Crypto and back through Decrypto with the same
 * two numbers.
 */
using System.Collections.Generic;
using System.Linq;
using CryptoMA;
using Xunit;

public class CryptoMATests
{
    [Fact]
    public void RandomCertificateMapsEveryByteOntoADistinctByte()
    {
        var certificate = CryptoDataMA.CreateCertificateRandom();

        // Value1 runs 0 to 255 in order, which is why certificate[7] below is the entry for byte
        // 7.
        Assert.Equal(Enumerable.Range(0, 256), certificate.Select(o => (int)o.Value1));
        Assert.Equal(256, certificate.Select(o => o.Value2).Distinct().Count());
    }

    [Fact]
    public void CertificateToCodeWritesTheTableAsCSharp()
    {
        var certificate = CryptoDataMA.CreateCertificateRandom();

        var code = certificate.CertificateToCode();

        Assert.Contains("new CryptoCertificateByteMA[]", code);
        Assert.Contains("new CryptoCertificateByteMA(7, " + certificate[7].Value2 + ")", code);
        // Split yields one piece more than there are matches, so 257 constructor calls are
        // expected, one more than the 256 entries.
        Assert.Equal(257, code.Split("new CryptoCertificateByteMA(").Length - 1);
    }

    public static IEnumerable<object[]> Certificates()
    {
        yield return new object[] { CryptoDataMA.CreateCertificateRandom() };
        yield return new object[] { CryptoDataMA.Certificate1 };
    }

    [Theory]
    [MemberData(nameof(Certificates))]
    public void BuffersMessagesAndObjectsComeBackThroughCryptoAndDecrypto(CryptoCertificateByteMA[] certificate)
    {
        var buffer = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
        var crypted = buffer.CryptoBuffer(4, 17, certificate);
        // With 4 as the first number, each input byte comes out as four bytes.
        Assert.Equal(buffer.Length * 4, crypted.Length);
        Assert.Equal(buffer, crypted.DecryptoBuffer(4, 17, certificate));

        var message = "Launchpad ğüşıöç 123".CryptoMessage(3, 5, certificate);
        Assert.Equal("Launchpad ğüşıöç 123", message.DecryptoMessage(3, 5, certificate));

        var list = new List<int> { 1, 250, 70000 };
        Assert.Equal(list, list.CryptoObject(5, 9, certificate).DecryptoObject<List<int>>(5, 9, certificate));
    }
}
