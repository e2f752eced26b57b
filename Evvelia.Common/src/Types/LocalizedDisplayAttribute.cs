/*
 * DisplayNameAttribute that keeps a resource key and resolves DisplayName through ResourceHelper
 * on every read. Nothing is cached, so the name follows whatever the helper returns at that
 * moment.
 */
using System.ComponentModel;

using Evvelia.Common.Localize;

namespace Evvelia.Common.Types
{
    public class LocalizedDisplayAttribute : DisplayNameAttribute
    {
        private readonly string resourceName;
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        public LocalizedDisplayAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }

        public override string DisplayName
        {
            get { return this.resourceManager.GetString(this.resourceName); }
        }
    }
}
