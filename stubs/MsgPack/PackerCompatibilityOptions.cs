// Stands in for MsgPack.PackerCompatibilityOptions (MsgPack.Cli): the packer compatibility flags, of which
// the callers set only None.
using System;

namespace MsgPack
{
    [Flags]
    public enum PackerCompatibilityOptions
    {
        None = 0
    }
}
