/*
 * Checks that TextBoxInfo raises PropertyChanged for Info on every set, even with a repeated
 * value.
 */
using System.Collections.Generic;
using lantavan.UpdateDB;
using Xunit;

namespace Siniestros.Tests.Instalador
{
    public class TextBoxInfoTests
    {
        [Fact]
        public void W2_AvisaDeCadaCambioDeInfo()
        {
            var t = new TextBoxInfo();
            // Set before subscribing, so it leaves no entry.
            t.Info = "sin suscriptores";
            var avisos = new List<string>();
            t.PropertyChanged += (s, e) => avisos.Add(e.PropertyName + "=" + ((TextBoxInfo)s).Info);
            t.Info = "uno";
            t.Info = "uno";
            Assert.Equal(new[] { "Info=uno", "Info=uno" }, avisos);
        }
    }
}
