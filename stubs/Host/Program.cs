// Stand-in for the phone: dotnet run --project stubs/Host [-- iOS|UWP], then one command a line.
using System;
using Host;
using Xamarin.Forms;

var phone = new Phone(args.Length > 0 ? args[0] : Device.Android, Console.Out);
Console.Write(phone.Screen());
string line;
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
    if (line.Length > 0) phone.Run(line);
