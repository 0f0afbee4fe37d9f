// Stand-in for the phone: `dotnet run --project stubs/Host`, then one command a line
// (pages, go TITLE, type N TEXT, tap N, back, quit).
using Host;

var phone = new Phone();
try
{
    Console.Write(phone.Start());
    while (Console.ReadLine() is string line && line.Trim() != "quit")
        if (line.Trim().Length > 0) Console.Write(phone.Do(line));
    return 0;
}
catch (Exception e)
{
    Console.Error.WriteLine(e);
    return 1;
}
