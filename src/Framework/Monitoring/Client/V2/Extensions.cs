/*
 * Adds a string extension that treats null, empty and whitespace-only strings alike as blank.
 */
namespace Framework.Monitoring.Client.V2
{
    public static class Extensions
    {
        public static bool IsNullOrWhiteSpace(this string item)
        {
            if (item != null)
            {
                item = item.Trim();
            }

            return string.IsNullOrEmpty(item);
        }
    }
}
