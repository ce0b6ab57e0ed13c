// Stand-in for the Blend SDK's controls library (Microsoft.Expression.Controls), which no
// registry reachable here serves: only the type that src/InitialWindow.xaml uses, as a plain ListBox.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/controls", "Microsoft.Expression.Controls")]

namespace Microsoft.Expression.Controls
{
    public class PathListBox : ListBox
    {
    }
}
