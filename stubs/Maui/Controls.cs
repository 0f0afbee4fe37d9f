// Stand-in for Microsoft.Maui.Controls: only the types and members that
// FakturaMobile's code and XAML use. Nothing is drawn; the host shows the
// elements as text.
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Microsoft.Maui.Controls;

public class BindableObject
{
    readonly Dictionary<string, string> bindings = new();
    object? bindingContext;
    bool ownContext, pulling;

    public object? BindingContext
    {
        get => bindingContext;
        set { ownContext = true; ApplyContext(value); }
    }

    internal void InheritContext(object? context)
    {
        if (!ownContext) ApplyContext(context);
    }

    /// <summary>
    /// A path names one public property of the context, read by reflection. A dotted path finds no
    /// property and gives null in this stub, unlike MAUI, which follows dotted paths.
    /// </summary>
    internal void SetBinding(string property, string path) => bindings[property] = path;

    protected virtual void OnBindingContextChanged() { }

    // Called by a property that binds both ways when it is changed.
    protected void OnPropertyChanged([CallerMemberName] string property = "")
    {
        if (pulling || bindingContext == null || !bindings.TryGetValue(property, out var path)) return;
        bindingContext.GetType().GetProperty(path)?.SetValue(bindingContext, GetType().GetProperty(property)!.GetValue(this));
    }

    void ApplyContext(object? context)
    {
        if (bindingContext is INotifyPropertyChanged old) old.PropertyChanged -= OnSourceChanged;
        bindingContext = context;
        if (context is INotifyPropertyChanged source) source.PropertyChanged += OnSourceChanged;
        foreach (var property in bindings.Keys) Pull(property);
        OnBindingContextChanged();
    }

    void OnSourceChanged(object? sender, PropertyChangedEventArgs e)
    {
        foreach (var (property, path) in bindings)
            if (path == e.PropertyName) Pull(property);
    }

    void Pull(string property)
    {
        var value = bindingContext?.GetType().GetProperty(bindings[property])?.GetValue(bindingContext);
        var target = GetType().GetProperty(property)!;
        pulling = true;
        try { target.SetValue(this, target.PropertyType == typeof(string) ? value?.ToString() : value); }
        finally { pulling = false; }
    }
}

public class Element : BindableObject
{
    readonly List<Element> children = new();
    internal readonly Dictionary<string, object> Names = new();

    public IReadOnlyList<Element> LogicalChildren => children;

    public object? FindByName(string name) => Names.GetValueOrDefault(name);

    internal void AddChild(Element child)
    {
        children.Add(child);
        child.InheritContext(BindingContext);
    }

    internal void ClearChildren() => children.Clear();

    protected override void OnBindingContextChanged()
    {
        foreach (var child in children) child.InheritContext(BindingContext);
    }
}

public class VerticalStackLayout : Element { }

public class Grid : Element { }

public class Border : Element { }

public class Label : Element
{
    public string? Text { get; set; }
}

public class TextChangedEventArgs(string? newTextValue) : EventArgs
{
    public string? NewTextValue { get; } = newTextValue;
}

public class Entry : Element
{
    string? text = "";

    public event EventHandler<TextChangedEventArgs>? TextChanged;

    public string? Text
    {
        get => text;
        set
        {
            if (text == value) return;
            text = value;
            OnPropertyChanged();
            TextChanged?.Invoke(this, new TextChangedEventArgs(value));
        }
    }
}

public enum SelectionMode { Single }

public class SelectionChangedEventArgs(IReadOnlyList<object> currentSelection) : EventArgs
{
    public IReadOnlyList<object> CurrentSelection { get; } = currentSelection;
}

public class CollectionView : Element
{
    IEnumerable? itemsSource;
    object? selectedItem;

    public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

    public DataTemplate? ItemTemplate { get; set; }

    public SelectionMode SelectionMode { get; set; }

    // Each item gets a row built from ItemTemplate, with the item as its BindingContext.
    public IEnumerable? ItemsSource
    {
        get => itemsSource;
        set
        {
            itemsSource = value;
            ClearChildren();
            foreach (var item in value ?? Array.Empty<object>())
            {
                var row = (Element)ItemTemplate!.CreateContent();
                row.BindingContext = item;
                AddChild(row);
            }
        }
    }

    public object? SelectedItem
    {
        get => selectedItem;
        set
        {
            if (Equals(selectedItem, value)) return;
            selectedItem = value;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(value == null ? [] : [value]));
        }
    }
}

public class DataTemplate
{
    readonly Func<object> create;

    public DataTemplate(Func<object> loadTemplate) => create = loadTemplate;

    public DataTemplate(Type type) => create = () => Activator.CreateInstance(type)!;

    public object CreateContent() => create();
}

public class Page : Element
{
    public string Title { get; set; } = "";

    // The phone's screen: the host shows each alert as it comes.
    public static event Action<string, string, string>? AlertShown;

    protected virtual void OnAppearing() { }

    internal virtual void SendAppearing() => OnAppearing();

    /// <summary>
    /// The alert goes out through AlertShown and the task is already complete on return, unlike
    /// MAUI, where the task completes only when the user dismisses the alert.
    /// </summary>
    public Task DisplayAlert(string title, string message, string cancel)
    {
        AlertShown?.Invoke(title, message, cancel);
        return Task.CompletedTask;
    }
}

public class ContentPage : Page { }

public class Application : Element
{
    Page? mainPage;

    public Application() => Current = this;

    public static Application? Current { get; private set; }

    public Page? MainPage
    {
        get => mainPage;
        set { mainPage = value; value?.SendAppearing(); }
    }
}

public static class Routing
{
    static readonly Dictionary<string, Type> routes = new();

    public static void RegisterRoute(string route, Type type) => routes[route] = type;

    internal static Page Create(string route) =>
        routes.TryGetValue(route, out var type) ? (Page)Activator.CreateInstance(type)! : throw new ArgumentException($"unknown route: {route}");
}

public class ShellContent : Element
{
    Page? page;

    public string Title { get; set; } = "";

    public string Route { get; set; } = "";

    public DataTemplate? ContentTemplate { get; set; }

    internal Page Page => page ??= (Page)ContentTemplate!.CreateContent();
}

public class Shell : Page
{
    readonly List<Page> stack = new();

    public static Shell Current => (Shell)Application.Current!.MainPage!;

    public IEnumerable<ShellContent> Items => LogicalChildren.Cast<ShellContent>();

    public Page? CurrentPage => stack.LastOrDefault();

    // "//route" opens a page of the Shell, ".." goes back, a registered route is pushed on top.
    public Task GoToAsync(string route)
    {
        if (route == "..")
        {
            if (stack.Count > 1) stack.RemoveAt(stack.Count - 1);
        }
        else if (route.StartsWith("//"))
        {
            var item = Items.FirstOrDefault(i => i.Route == route[2..]) ?? throw new ArgumentException($"unknown route: {route}");
            stack.Clear();
            stack.Add(item.Page);
        }
        else
            stack.Add(Routing.Create(route));
        // The page stack has changed and OnAppearing has run before this returns, and the task is
        // already complete, unlike MAUI, whose GoToAsync can complete later, after the navigation.
        CurrentPage!.SendAppearing();
        return Task.CompletedTask;
    }

    internal override void SendAppearing() => GoToAsync("//" + Items.First().Route);
}
