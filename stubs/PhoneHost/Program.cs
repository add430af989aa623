// Stand-in for the phone: a console start that runs the real TALVENOR App on the headless Forms platform
// (Platform.cs, Phone.cs), prints the screen as text and takes a user's commands from standard input, one a line,
// typed or piped from a file.
using System;
using System.Threading;
using PhoneHost;

const string help = "commands: show | type <field> <text> | tap <element> | tap outside (a popup) | pick <picker> <item> | toggle <switch> | "
    + "select <item> | tab <name> | back | answer [button or text] | wait <text> | sleep | resume | quit\n"
    + "an element is its number in the listing, a \"quoted text\" or one word (tap, toggle, select, tab: the rest of the line)";

// The phone's network leads to this machine: the server stand-in's address unless TALVENOR_SERVICE_URL says another.
if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TALVENOR_SERVICE_URL")))
    Environment.SetEnvironmentVariable("TALVENOR_SERVICE_URL", "http://127.0.0.1:5080");
var phone = new Phone(() => new TALVENOR.App());
var gate = new object();
string printed = null;

void Print(string screen)
{
    printed = screen;
    Console.WriteLine(screen);
}

// The target of type and pick: a number, a "quoted text" or one word; the rest of the line is the value.
(string target, string value) Split(string rest)
{
    rest = rest.Trim();
    var end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : rest.IndexOf(' ');
    if (end < 0) end = rest.Length;
    var target = rest.StartsWith("\"") ? rest.Substring(1, Math.Max(end - 1, 0)) : rest.Substring(0, end);
    var value = end + 1 < rest.Length ? rest.Substring(end + 1).Trim() : "";
    if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\"")) value = value.Substring(1, value.Length - 2);
    return (rest.StartsWith("\"") ? target : Ref(target), value);
}

string Ref(string target) => int.TryParse(target.Trim(), out var n) ? "#" + n : target.Trim().Trim('"');

Console.WriteLine(help);
phone.Start();
lock (gate) Print(phone.Settle());

// Alerts, popups and pages that come while nobody types are printed once they have settled.
new Thread(() =>
{
    string seen = null;
    while (true)
    {
        Thread.Sleep(300);
        lock (gate)
        {
            var now = phone.Screen;
            if (now != printed && now == seen) Print(phone.Show());
            seen = now;
        }
    }
}) { IsBackground = true }.Start();

string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0 || line.StartsWith("//")) continue;
    var space = line.IndexOf(' ');
    var command = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
    var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
    lock (gate)
    {
        Console.WriteLine("> " + line);
        try
        {
            switch (command)
            {
                case "quit": case "exit": return;
                case "show": break;
                case "type": var (field, text) = Split(rest); phone.Type(field, text); break;
                case "pick": var (picker, item) = Split(rest); phone.Pick(picker, item); break;
                case "tap": if (rest == "outside") phone.TapOutside(); else phone.Tap(Ref(rest)); break;
                case "toggle": phone.Toggle(Ref(rest)); break;
                case "select": phone.Select(Ref(rest)); break;
                case "tab": phone.Tab(rest); break;
                case "back": if (!phone.Back()) Console.WriteLine("(back not handled: a phone would leave the app)"); break;
                case "answer": phone.Answer(rest.Length == 0 ? null : rest); break;
                case "wait": phone.WaitFor(rest); break;
                case "sleep": phone.Sleep(); break;
                case "resume": phone.Resume(); break;
                default: Console.WriteLine(help); continue;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        Print(phone.Settle());
    }
}
