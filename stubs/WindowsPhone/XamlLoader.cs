// 替身：Silverlight 的 XAML 加载器（Application.LoadComponent）。事件名的属性挂到根对象的同名方法上，
// 属性名的属性取其纯值，子元素放进父元素的内容，属性元素 Owner.Property 设父元素的属性或经 Owner.SetProperty 设附加属性；
// 其余（标记扩展、附加属性、替身没有的类型和属性）跳过
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static void Load(object root, Stream xaml)
        {
            Fill(root, XDocument.Load(xaml).Root, root);
        }

        private static void Fill(object target, XElement element, object root)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var name = attribute.Name.LocalName;
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)root).names[attribute.Value] = target;
                }
                else if (attribute.Name.Namespace == XNamespace.None && !attribute.Value.StartsWith("{"))
                {
                    var handler = type.GetEvent(name);
                    var property = type.GetProperty(name);
                    if (handler != null)
                    {
                        handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
                    }
                    else if (property != null)
                    {
                        // Assigns the raw string, or a Uri for Uri properties, with no type
                        // converters, so a property of any other type cannot be set from an
                        // attribute as it can in Silverlight.
                        property.SetValue(target, property.PropertyType == typeof(Uri) ? new Uri(attribute.Value, UriKind.RelativeOrAbsolute) : attribute.Value);
                    }
                }
            }
            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                {
                    var value = Create(child, root);
                    if (value != null)
                    {
                        Put(target, type.GetProperty("Children") ?? type.GetProperty("Buttons") ?? type.GetProperty("Content"), value);
                    }
                    continue;
                }
                // 属性元素
                var name = child.Name.LocalName.Substring(dot + 1);
                var property = type.GetProperty(name);
                var setter = TypeOf(child.Name.Namespace, child.Name.LocalName.Substring(0, dot))?.GetMethod("Set" + name);
                foreach (var value in child.Elements().Select(e => Create(e, root)).Where(v => v != null))
                {
                    if (property != null)
                    {
                        Put(target, property, value);
                    }
                    else
                    {
                        setter?.Invoke(null, new[] { target, value });
                    }
                }
            }
        }

        private static object Create(XElement element, object root)
        {
            var type = TypeOf(element.Name.Namespace, element.Name.LocalName);
            if (type == null)
            {
                // An unknown element is dropped with everything inside it; Silverlight's loader
                // throws a XamlParseException instead.
                return null;
            }
            var value = Activator.CreateInstance(type);
            Fill(value, element, root);
            return value;
        }

        // 呈现命名空间是 System.Windows.Controls，clr-namespace:N;assembly=A 是 N，都在这个替身程序集里
        private static Type TypeOf(XNamespace ns, string name)
        {
            var clr = ns.NamespaceName.StartsWith("clr-namespace:") ? ns.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
            return typeof(XamlLoader).Assembly.GetType(clr + "." + name);
        }

        private static void Put(object target, PropertyInfo property, object value)
        {
            if (property.GetValue(target) is IList list)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(target, value);
            }
        }
    }
}
