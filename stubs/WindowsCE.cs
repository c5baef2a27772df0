// Stands for the handheld's Microsoft.WindowsCE.Forms, which b4p.StartAndSettings.cs imports and nothing uses.
namespace Microsoft.WindowsCE.Forms {
}
