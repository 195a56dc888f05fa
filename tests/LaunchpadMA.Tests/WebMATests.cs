/*
 * Checks how WebMA builds query strings and how its HTTP helpers send queries and read answers
 * from a TestServer. A last case checks the answers and connection flag when nothing listens on
 * the port.
 */
using System.Linq;
using Assets.Models.Objects;
using Xunit;

public class WebMATests
{
    [Fact]
    public void NameAndParamWritesTheQuery()
    {
        Assert.Equal("?mac=1&turu=GIRIS", WebMA.NameAndParam("mac", "1", "turu", "GIRIS"));
        // With no arguments the result is an empty string, not a bare "?".
        Assert.Equal(string.Empty, WebMA.NameAndParam());
    }

    [Fact]
    public void CallsSendTheQueryAndReadTheAnswer()
    {
        using var server = new TestServer();
        // The "/list" answer "a~b~c" is expected back from StringArray as three items split on the
        // tilde.
        server.Answer = path => path == "/text" ? "merhaba" : path == "/list" ? "a~b~c" : "true";

        Assert.Equal("merhaba", WebMA.String(server.Url + "text", "x", "1"));
        Assert.True(WebMA.ConnectionEnable);
        Assert.True(WebMA.Boolean(server.Url + "bool"));
        Assert.Equal(new[] { "a", "b", "c" }, WebMA.StringArray(server.Url + "list", "n", "2"));
        WebMA.Run(server.Url + "Ekle", "turu", "CIKIS");

        // The calls run one after another, so the queue order should match the call order; the
        // Boolean call has no parameters and so no query.
        Assert.Equal(new[] { "/text?x=1", "/bool", "/list?n=2", "/Ekle?turu=CIKIS" }, server.Requests.ToArray());
    }

    [Fact]
    public void NoServerGivesAnEmptyAnswerAndNoConnection()
    {
        // FreePort releases the port it finds, so no server is listening at this URL.
        var url = "http://127.0.0.1:" + TestServer.FreePort() + "/";

        Assert.Equal(string.Empty, WebMA.String(url + "text"));
        Assert.False(WebMA.ConnectionEnable);
        Assert.Equal(new[] { string.Empty }, WebMA.StringArray(url + "list"));
    }
}
