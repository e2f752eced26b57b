/*
 * DescriptionAttribute that keeps a resource key and resolves Description through ResourceHelper
 * on every read. Nothing is cached, so the text follows whatever the helper returns at that
 * moment.
 */
using System.ComponentModel;

using Evvelia.Common.Localize;

namespace Evvelia.Common.Types
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string resourceName;
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        public LocalizedDescriptionAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }

        public override string Description
        {
            get { return this.resourceManager.GetString(this.resourceName); }
        }
    }
}
