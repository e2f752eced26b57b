/*
 * CategoryAttribute whose name is a resource key. The base Category property passes the key to
 * GetLocalizedString on first read and caches the result, keeping the raw key if null comes back.
 */
using System.ComponentModel;

using Evvelia.Common.Localize;

namespace Evvelia.Common.Types
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        public LocalizedCategoryAttribute(string resourceName) : base(resourceName) { }

        protected override string GetLocalizedString(string value)
        {
            return this.resourceManager.GetString(value);
        }
    }
}
