// Stands in for DGI's e-Factura web service: listens on the loopback URL given as the first argument until Ctrl+C.
using System;
using System.Threading;

using var service = new DgiWs.DgiService();
string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
service.Start(url);
Console.WriteLine("DGI stand-in listening on " + url);
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += ( sender, e ) => { e.Cancel = true; stop.Set(); };
stop.Wait();
