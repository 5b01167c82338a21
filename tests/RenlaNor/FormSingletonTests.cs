/*
 * Checks FormSingleton on an MDI parent: closing the child only hides it, a second Muestra shows
 * that same instance again, and closing the parent disposes the child.
 */
using System.Windows.Forms;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.Utilidades
{
    public class FormSingletonTests
    {
        /// <summary>
        /// Two child types keep the tests apart, because FormSingleton&lt;Hija&gt; and
        /// FormSingleton&lt;Otra&gt; are distinct generic types with their own static members.
        /// </summary>
        private class Hija : Form { }

        private class Otra : Form { }

        [Fact]
        public void R11_UnaSolaInstanciaDelFormularioHijo()
        {
            using (var padre = new Form { IsMdiContainer = true })
            {
                padre.Show();
                FormSingleton<Hija>.Muestra(padre);
                Hija primera = (Hija)padre.MdiChildren[0];
                // Close leaves the child hidden but not disposed, so it can be shown again.
                primera.Close();
                Assert.False(primera.Visible);
                Assert.False(primera.IsDisposed);
                FormSingleton<Hija>.Muestra(padre);
                Assert.Single(padre.MdiChildren);
                Assert.Same(primera, padre.MdiChildren[0]);
                Assert.True(primera.Visible);
            }
        }

        [Fact]
        public void ElPadreSeCierraConLaHijaAbierta()
        {
            // No using block here, because the test checks that Close on its own disposes the
            // parent and its open child.
            var padre = new Form { IsMdiContainer = true };
            padre.Show();
            FormSingleton<Otra>.Muestra(padre);
            Form hija = padre.MdiChildren[0];
            padre.Close();
            Assert.True(padre.IsDisposed);
            Assert.True(hija.IsDisposed);
        }
    }
}
