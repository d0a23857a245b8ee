// Stand-in for the phone: dotnet run --project stubs/Host [-- iOS|UWP], then one command a line.
using System;
using System.IO;
using Host;
using Xamarin.Forms;

var properties = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DRARIRIA2019", "Properties.xml");
var phone = new Phone(args.Length > 0 ? args[0] : Device.Android, Console.Out, properties);
Console.Write(phone.Screen());
string line;
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
    if (line.Length > 0) phone.Run(line);
