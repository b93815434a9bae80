/*
 * Returns a presentation color setting to native code. Apply writes the enabled and force-disable
 * flags as 0 or 1, and writes the color only when enabled.
 */
using System.Windows.Media;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    public class PresentationColorTransfer : TriggerTransfer {
        internal unsafe PresentationColorTransfer(ProPresentationColorTransfer.__Internal* native) {
            this._native = native;
        }

        public override ProTriggerTransferType TransferType => ProTriggerTransferType.PresentationColor;

        private readonly unsafe ProPresentationColorTransfer.__Internal* _native = null;

        public bool IsEnabled { get; set; }

        public Color Color { get; set; }

        public bool ForceDisable { get; set; }

        internal override unsafe void Apply() {
            this._native->isEnabled = (uint) (this.IsEnabled ? 1 : 0);

            if (this.IsEnabled) {
                // Each 0–255 channel is scaled to 0–1; for example, R = 128 gives 128/255 ≈ 0.502.
                // When disabled, the native channels keep their prior values.
                this._native->red = (float)this.Color.R / (float)byte.MaxValue;
                this._native->green = (float)this.Color.G / (float)byte.MaxValue;
                this._native->blue = (float)this.Color.B / (float)byte.MaxValue;
                this._native->alpha = (float)this.Color.A / (float)byte.MaxValue;
            }

            this._native->forceDisable = (uint) (this.ForceDisable ? 1 : 0);
        }
    }
}
