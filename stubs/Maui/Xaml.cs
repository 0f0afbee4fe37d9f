// Stand-in for MAUI's XAML loader: reads a page's XAML into the object that
// InitializeComponent was called on. Attributes and property elements that
// the stand-in has no property for (colours, sizes, Grid.Row) are skipped.
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.Maui.Controls.Xaml;

public static class Extensions
{
    static readonly XNamespace Maui = "http://schemas.microsoft.com/dotnet/2021/maui";
    static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

    public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml) where TXaml : Element
    {
        Fill(view, view, XElement.Parse(xaml));
        return view;
    }

    static void Fill(Element root, Element target, XElement element)
    {
        foreach (var attribute in element.Attributes())
        {
            if (attribute.Name == X + "Name") root.Names[attribute.Value] = target;
            if (attribute.Name.Namespace != XNamespace.None) continue;
            var name = attribute.Name.LocalName;
            var value = attribute.Value;
            var property = target.GetType().GetProperty(name);
            // In this stub the attribute "{Binding Name, Mode=TwoWay}" gives the path "Name,
            // Mode=TwoWay", which matches no property, unlike MAUI, which reads the options after
            // the path.
            if (target.GetType().GetEvent(name) is EventInfo handler)
            {
                var method = root.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!;
                handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType!, root, method));
            }
            else if (property == null)
                continue;
            else if (value.StartsWith("{Binding "))
                target.SetBinding(name, value[9..^1].Trim());
            else if (value.StartsWith("{DataTemplate "))
            {
                var type = value[14..^1].Trim().Split(':');
                property.SetValue(target, new DataTemplate(Resolve(root, element.GetNamespaceOfPrefix(type[0])!, type[1])));
            }
            else
                property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : value);
        }
        foreach (var child in element.Elements())
        {
            var name = child.Name.LocalName;
            if (!name.Contains('.'))
                target.AddChild((Element)Build(root, child));
            else if (target.GetType().GetProperty(name[(name.IndexOf('.') + 1)..]) is PropertyInfo property)
                property.SetValue(target, Build(root, child.Elements().Single()));
        }
    }

    static object Build(Element root, XElement element)
    {
        if (element.Name == Maui + "DataTemplate")
            return new DataTemplate(() => Build(root, element.Elements().Single()));
        var target = (Element)Activator.CreateInstance(Resolve(root, element.Name.Namespace, element.Name.LocalName))!;
        Fill(root, target, element);
        return target;
    }

    static Type Resolve(Element root, XNamespace ns, string name) =>
        (ns == Maui
            ? typeof(Element).Assembly.GetType("Microsoft.Maui.Controls." + name)
            : root.GetType().Assembly.GetType(ns.NamespaceName.Split(';')[0].Replace("clr-namespace:", "") + "." + name))
        ?? throw new InvalidOperationException($"XAML: unknown element {name}");
}
