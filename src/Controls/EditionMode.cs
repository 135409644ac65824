/*
 * Defines four modes (view, create, edit, delete) with explicit values; View, zero, is the
 * default.
 */
using System.Windows.Forms;

namespace NorleVio.Controls
{
    public enum EditionMode
    {
        View = 0,
        Create = 1,
        Edit = 2,
        Delete = 3
    }
}
