/*
 * Signature for callbacks that take one full-name string and return nothing.
 */
namespace SE.Explorer.Handlers
{
    public delegate void RequestShowPropertiesHandler(string strFullName);
}
