// Stand-in for LaunchpadMA's stats server (the real one can't be had): it listens on the prefix given,
// prints each record that WebMA sends as GET Ekle?mac=...&turu=...&aciklama=..., and answers "true".
using System;
using System.Net;
using System.Text;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project stubs/StatsServer -- http://127.0.0.1:5080/LaunchpadMA_Istatistik/");
    return 2;
}

var listener = new HttpListener();
listener.Prefixes.Add(args[0]);
listener.Start();
Console.WriteLine("stats stand-in listening on " + args[0]);

while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    var found = request.Url.AbsolutePath.EndsWith("/Ekle");
    if (found)
        Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss}  mac={1}  turu={2}  aciklama={3}", DateTime.Now, request.QueryString["mac"], request.QueryString["turu"], request.QueryString["aciklama"]);
    context.Response.StatusCode = found ? 200 : 404;
    var body = Encoding.UTF8.GetBytes(found ? "true" : string.Empty);
    context.Response.OutputStream.Write(body, 0, body.Length);
    context.Response.Close();
}
