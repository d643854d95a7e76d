/*
 * Picks the output language for ToFriendlyString; vi_VN is 0 and the default.
 */
namespace SCADA.Infrastructure.Utils
{
    public enum ELang { vi_VN = 0, en_US = 1 }
}
