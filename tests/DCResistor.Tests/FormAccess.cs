using System.Reflection;
using System.Windows.Forms;

namespace DCResistor.Tests
{
    // 读取窗体的私有控件
    static class FormAccess
    {
        public static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
