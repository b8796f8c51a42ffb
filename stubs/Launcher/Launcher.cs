// Stand-in for Windows' serial receive event (receive-event launcher). Mono's SerialPort never
// raises DataReceived; this launcher starts a WinForms timer, then runs DCResistor's own entry
// point. Each tick, every open SerialPort field of an open form with bytes waiting gets its
// internal OnDataReceived called, so the program's own handler runs on the UI thread.
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DCResistor.Launcher
{
    public static class Launcher
    {
        [STAThread]
        static void Main()
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate { RaiseDataReceived(); };
            timer.Start();
            typeof(Tester).Assembly.EntryPoint.Invoke(null, null);
        }

        public static void RaiseDataReceived()
        {
            const BindingFlags instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            object args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), instance, null, new object[] { SerialData.Chars }, null);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                foreach (FieldInfo field in form.GetType().GetFields(instance))
                {
                    SerialPort port = field.GetValue(form) as SerialPort;
                    if (port != null && port.IsOpen && port.BytesToRead > 0)
                    {
                        raise.Invoke(port, new[] { args });
                    }
                }
            }
        }
    }
}
