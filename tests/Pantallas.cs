using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Siniestros.Tests
{
    /// <summary>
    /// Drives the Pocket PC app's screens under Xvfb: builds a form through its private
    /// constructor, reads its controls and presses its buttons; message boxes are closed and
    /// their texts kept.
    /// </summary>
    internal static class Pantallas
    {
        private const BindingFlags Todo = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Abre<T>(params (string campo, object valor)[] campos) where T : Form
        {
            T f = (T)Activator.CreateInstance(typeof(T), true);
            foreach (var (campo, valor) in campos)
                typeof(T).GetField(campo, Todo).SetValue(f, valor);
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static C Control<C>(Form f, string campo)
        {
            return (C)f.GetType().GetField(campo, Todo).GetValue(f);
        }

        /// <summary>
        /// Runs the button's handler and gives the texts of the message boxes it showed.
        /// </summary>
        public static List<string> Pulsa(Form f, string manejador)
        {
            return Mensajes(() => f.GetType().GetMethod(manejador, Todo).Invoke(f, new object[] { null, EventArgs.Empty }));
        }

        /// <summary>
        /// Runs the action and gives the texts of the message boxes it showed, closing them.
        /// </summary>
        public static List<string> Mensajes(Action accion)
        {
            var textos = new List<string>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form abierto in new List<Form>(Application.OpenForms.Cast()))
                    if (abierto.GetType().Name == "MessageBoxForm")
                    {
                        textos.Add((string)abierto.GetType().GetField("msgbox_text", Todo).GetValue(abierto));
                        abierto.Close();
                    }
            };
            t.Start();
            try
            {
                accion();
                Application.DoEvents();
            }
            finally
            {
                t.Dispose();
            }
            return textos;
        }

        private static IEnumerable<Form> Cast(this FormCollection formularios)
        {
            foreach (Form f in formularios)
                yield return f;
        }
    }
}
