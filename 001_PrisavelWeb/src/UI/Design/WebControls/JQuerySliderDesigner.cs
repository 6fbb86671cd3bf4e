/*
 * Produces the design-surface markup for a slider. Initialize keeps the component as the slider.
 * GetDesignTimeHtml renders that slider to a string and turns each value in Values into a handle
 * anchor placed by percentage. Minimum, Maximum and Orientation decide where each handle goes.
 * Those handles are then put in place of the rendered closing div tag.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;

using Prisavel.Web.UI.WebControls;

namespace Prisavel.Web.UI.Design.WebControls
{
    public class JQuerySliderDesigner : ControlDesigner
    {
        private JQuerySlider _slider = null;

        private JQuerySlider Slider { get { return _slider; } }
        protected override bool UsePreviewControl { get { return false; } }
        public override bool AllowResize { get { return true; } }

        public override void Initialize(IComponent component)
        {
            _slider = (JQuerySlider)component;
            base.Initialize(component);
            SetViewFlags(ViewFlags.TemplateEditing, true);
        }

        public override string GetDesignTimeHtml(DesignerRegionCollection regions)
        {
            DesignerRegion designerRegion = new DesignerRegion(this, "0", true);
            regions.Add(designerRegion);

            StringBuilder sb = new StringBuilder();
            using (TextWriter tw = new StringWriter(sb))
            {
                using (HtmlTextWriter htw = new HtmlTextWriter(tw))
                {
                    Slider.RenderControl(htw);
                }
            }

            StringBuilder sbHandles = new StringBuilder();
            foreach (int i in Slider.Values)
            {
                try
                {
                    // For example, with Minimum 0, Maximum 200 and value 50 the ratio is 0.25,
                    // giving "left: 25%", or "bottom" when vertical; if Maximum equals Minimum the
                    // result is not a finite number, Convert.ToInt32 throws, and the empty catch
                    // skips that handle.
                    int val = Convert.ToInt32(((double)(i - Slider.Minimum) / (double)(Slider.Maximum - Slider.Minimum)) * 100);
                    sbHandles.AppendLine(string.Format("<a class=\"ui-slider-handle ui-state-default ui-corner-all\" href=\"#\" style=\"{0}: {1}%;\"></a>",
                        Slider.Orientation == JQuerySlider.JQuerySliderOrientation.Vertical ? "bottom" : "left", val));
                }
                catch { }
            }
            sbHandles.AppendLine("</div>");
            // Replace acts on every "</div>" in the rendered markup, so the handle list and a
            // fresh closing tag go wherever one stood.
            string output = sb.ToString().Replace("</div>", sbHandles.ToString());
            Trace.Write(output);
            return output;
        }
    }
}
