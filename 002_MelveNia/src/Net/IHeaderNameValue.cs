/*
 * One header, given as a read-only name and value pair.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("5DA5CC2C-132A-400d-8387-180CAFFAC6CC")]
    public interface IHeaderNameValue
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string Value { get; }
    }
}
