// Stands for the handheld's Microsoft.WindowsCE.Forms, which b4p.3.cs imports and nothing uses.
namespace Microsoft.WindowsCE.Forms {
}
