// Stand-in for the C++ standard library types (std, std::tr1) and the C++/CLI support types (msclr) that
// Module1's helpers reach only through pointers in the native build. Here they are empty placeholders with no
// layout or behaviour of the library; only the type names exist, so that Module1 compiles.
namespace std
{
    internal struct ce { }
    internal struct ci { }
    internal struct cj { }
    internal struct ck { }
    internal struct cq { }
    internal struct cr { }
    internal struct da { }
    internal struct dj { }
    internal struct dk { }
    internal struct dl { }
    internal struct dm { }
    internal struct dn { }
    internal struct dp { }
    internal struct dq { }
    internal struct dr { }
    internal struct ds { }
    internal struct dz { }
    internal struct ea { }
    internal struct ed { }
    internal struct ee { }
    internal struct ef { }
    internal struct eg { }
    internal struct eh { }
    internal struct ei { }
    internal struct ek { }
    internal struct ep { }
    internal struct eq { }
    internal struct ev { }
    internal struct fe { }
    internal struct fh { }
    internal struct fi { }
    internal struct fl { }
    internal struct fm { }
    internal struct fn { }
    internal struct fo { }
    internal struct fq { }
    internal struct fu { }
    internal struct fv { }
    internal struct fw { }
    internal struct fy { }
    internal struct fz { }
    internal struct ga { }
    internal struct gb { }
    internal struct gc { }
    internal struct gd { }
    internal struct ge { }
    internal struct gf { }
    internal struct gh { }
    internal struct gi { }
    internal struct gm { }
    internal struct gp { }
    internal struct gt { }
    internal struct gu { }
    internal struct gw { }
    internal struct gx { }
    internal struct hs { }
    internal struct li { }
    internal struct _Container_base0 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
}

namespace std.tr1
{
    /// <summary>
    /// In the C++ library _Ignore takes assignment from any value and drops it, which is how tie
    /// skips a tuple element; this empty struct takes no such assignment.
    /// </summary>
    internal struct _Ignore { }
    internal struct _Nil { }
    internal struct cf { }
    internal struct cl { }
    internal struct cm { }
    internal struct du { }
    internal struct dv { }
    internal struct dw { }
    internal struct ej { }
    internal struct em { }
    internal struct eo { }
    internal struct es { }
    internal struct eu { }
    internal struct ew { }
    internal struct ey { }
    internal struct ez { }
    internal struct fa { }
    internal struct fb { }
    internal struct gg { }
    internal struct ia { }
    internal struct ib { }
}

namespace msclr
{
    internal struct er { }
}

namespace msclr.interop.details
{
    internal struct ft { }
}
