// The marshal delegate types the binding generator emits once per assembly for the n_* callbacks
// (P = pointer, L = object reference, I = int, J = long, Z = boolean, D = double, V = void).
using System;

delegate IntPtr _JniMarshal_PPL_L (IntPtr p0, IntPtr p1, IntPtr p2);
delegate IntPtr _JniMarshal_PP_L (IntPtr p0, IntPtr p1);
