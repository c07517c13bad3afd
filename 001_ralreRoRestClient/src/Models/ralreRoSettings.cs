/*
 * Base API address and access code, both empty until set.
 */
namespace ralreRo.Rest.Client.Models
{
    public class ralreRoSettings
    {
        public string ApiAddress { get; set; } = string.Empty;
        public string Code { get; set; } = string.Empty;
    }
}
