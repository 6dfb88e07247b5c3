/*
 * Builds each form directly on a Claster made through Global, without the Export calls. It checks
 * that every form loads a 16 by 16 icon or a one-image list. The assembly attribute turns off
 * parallel runs for every test class, since they all share Global's static state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetaTrader.Windows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetaTrader.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EachFormReadsItsIconOrImageList()
        {
            IntPtr handle = new IntPtr(901);
            // This is added straight into Global.Context and Global.Claster, so the finally block
            // must remove both to keep them out of later tests.
            Claster claster = Global.Claster.Append(Global.Context.Append(handle), "RESRES", 5, 20, 0.00001);
            try
            {
                using (FormMain main = new FormMain())
                    Assert.Equal(new Size(16, 16), main.Icon.Size);
                using (FormClasterProperties properties = new FormClasterProperties(claster, null))
                    Assert.Equal(new Size(16, 16), properties.Icon.Size);
                using (FormDiagram diagram = new FormDiagram(claster))
                    Assert.Equal(new Size(16, 16), diagram.Icon.Size);
                using (FormClasters clasters = new FormClasters())
                    Assert.Single(((ListView)clasters.Controls[0]).SmallImageList.Images);
                using (WindowSymbols symbols = new WindowSymbols())
                    Assert.Single(((ListView)symbols.Controls[0]).SmallImageList.Images);
            }
            finally
            {
                Global.Context.Remove(handle);
                Global.Claster.Remove("RESRES");
            }
        }
    }
}
