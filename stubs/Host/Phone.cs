// Stand-in for the phone: starts App on one UI thread, takes the commands a
// user would give and shows the current page as text.
using System.Text;
using FakturaMobile;
using Microsoft.Maui.Dispatching;

namespace Host;

public class Phone
{
    readonly UiThread ui = new();
    readonly StringBuilder output = new();

    public Phone() => Page.AlertShown += (title, message, cancel) => output.AppendLine($"{title}: {message} [{cancel}]");

    public string Start() => Run(() => new App());

    // Runs a command and returns what the phone showed meanwhile, the current page last.
    public string Do(string command)
    {
        var words = command.Trim().Split(' ', 3);
        var shell = Shell.Current;
        var page = shell.CurrentPage!;
        return Run(() =>
        {
            switch (words[0])
            {
                case "pages":
                    foreach (var item in shell.Items) output.AppendLine($"{item.Title} ({item.Route})");
                    break;
                case "go" when words.Length > 1:
                    var title = command.Trim()[3..];
                    var target = shell.Items.FirstOrDefault(item => item.Title == title || item.Route == title);
                    if (target == null) output.AppendLine($"no page {title}");
                    else shell.GoToAsync("//" + target.Route);
                    break;
                case "type" when words.Length > 1:
                    if (Nth(Descendants(page).OfType<Entry>(), words[1]) is Entry entry) entry.Text = words.Length > 2 ? words[2] : "";
                    else output.AppendLine($"no entry {words[1]}");
                    break;
                case "tap" when words.Length > 1:
                    var list = Descendants(page).OfType<CollectionView>().FirstOrDefault();
                    if (list != null && Nth(list.LogicalChildren, words[1]) is Element row) list.SelectedItem = row.BindingContext;
                    else output.AppendLine($"no row {words[1]}");
                    break;
                case "back":
                    shell.GoToAsync("..");
                    break;
                default:
                    output.AppendLine($"unknown command: {command}");
                    break;
            }
        });
    }

    string Run(Action action)
    {
        ui.Run(action);
        var page = Shell.Current.CurrentPage!;
        output.AppendLine($"== {page.Title} ==");
        entries = rows = 0;
        Show(page);
        var shown = output.ToString();
        output.Clear();
        return shown;
    }

    int entries, rows;

    void Show(Element element)
    {
        foreach (var child in element.LogicalChildren)
            if (child is Label { Text.Length: > 0 } label) output.AppendLine(label.Text);
            else if (child is Entry entry) output.AppendLine($"[{++entries}] {entry.Text}");
            else if (child is CollectionView list)
                foreach (var row in list.LogicalChildren)
                    output.AppendLine($"({++rows}) " + string.Join(" | ", Descendants(row).OfType<Label>().Select(l => l.Text)));
            else Show(child);
    }

    static IEnumerable<Element> Descendants(Element element) =>
        element.LogicalChildren.SelectMany(child => Descendants(child).Prepend(child));

    static T? Nth<T>(IEnumerable<T> items, string number) =>
        int.TryParse(number, out var n) && n > 0 ? items.ElementAtOrDefault(n - 1) : default;
}
