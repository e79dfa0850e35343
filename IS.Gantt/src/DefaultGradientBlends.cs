/*
 * Supplies System.Drawing Blend objects that shape how a two-colour gradient moves between its
 * start and end colours, one per GradientBlendStyle. GetBlend maps the requested style to a
 * private factory. Each factory builds its Blend on first use and caches it in its own field, so
 * later calls on the same instance return that same object. Any caller that edits a returned Blend
 * therefore changes it for every later caller of that style.
 */
using System.Drawing.Drawing2D;
namespace IS.Gantt
{
    public class DefaultGradientBlends
    {
        #region "Blend Factories"

        /// <summary>
        /// Cache fields, one per style, each null until its factory first runs.
        /// </summary>
        private Blend _blendCenter;
        private Blend _blend25;
        private Blend _blend38;
        private Blend _blend62;
        private Blend _blend75;
        private Blend _blendBarFlat;
        private Blend _blendBarEx;

        /// <summary>
        /// Positions run from 0 to 1 along the gradient, and each factor is the share of the end
        /// colour at that position. Here the end colour peaks at the middle (0.5) and the start
        /// colour shows at both edges.
        /// </summary>
        private Blend CenterBlend()
        {
            if (_blendCenter == null)
            {
                // Blend(3) sizes both arrays to three, and the initializer then replaces them.
                // Positions and Factors must keep equal lengths, starting at 0 and ending at 1.
                _blendCenter = new Blend(3) { Positions = new[] { 0.0F, (float)0.5, 1.0F }, Factors = new[] { 0.0F, 1.0F, 0.0F } };
            }
            return _blendCenter;
        }

        /// <summary>
        /// Same three-point shape as CenterBlend, but the end colour peaks a quarter of the way
        /// along instead of at the middle.
        /// </summary>
        private Blend Blend25()
        {
            if (_blend25 == null)
            {
                _blend25 = new Blend(3) { Positions = new[] { 0.0F, (float)0.25, 1.0F }, Factors = new[] { 0.0F, 1.0F, 0.0F } };
            }
            return _blend25;
        }
        /// <summary>
        /// Three-point peak at 0.382.
        /// </summary>
        private Blend Blend38()
        {
            if (_blend38 == null)
            {
                _blend38 = new Blend(3) { Positions = new[] { 0.0F, (float)0.382, 1.0F }, Factors = new[] { 0.0F, 1.0F, 0.0F } };
            }
            return _blend38;
        }
        /// <summary>
        /// Three-point peak at 0.618.
        /// </summary>
        private Blend Blend62()
        {
            if (_blend62 == null)
            {
                _blend62 = new Blend(3) { Positions = new[] { 0.0F, (float)0.618, 1.0F }, Factors = new[] { 0.0F, 1.0F, 0.0F } };
            }
            return _blend62;
        }
        /// <summary>
        /// Three-point peak at 0.75.
        /// </summary>
        private Blend Blend75()
        {
            if (_blend75 == null)
            {
                _blend75 = new Blend(3) { Positions = new[] { 0.0F, (float)0.75, 1.0F }, Factors = new[] { 0.0F, 1.0F, 0.0F } };
            }
            return _blend75;
        }

        /// <summary>
        /// The end colour holds fully from 0 to 0.4, fades to the start colour by 0.6, and stays
        /// there to 1. This gives a flat band over the first part of the gradient.
        /// </summary>
        private Blend BarBlendFlat()
        {
            if (_blendBarFlat == null)
            {
                _blendBarFlat = new Blend(4) { Positions = new[] { 0.0F, (float)0.4, (float)0.6, 1.0F }, Factors = new[] { 1.0F, 1.0F, 0.0F, 0.0F } };;
            }
            return _blendBarFlat;
        }

        /// <summary>
        /// The end colour holds to 0.3 and fades to the start colour at 0.5. It then climbs back to
        /// half strength (factor 0.5) at 1.
        /// </summary>
        private Blend BarBlendEx()
        {
            if (_blendBarEx == null)
            {
                _blendBarEx = new Blend(4) { Positions = new[] { 0.0F, (float)0.3, (float)0.5, 1.0F }, Factors = new[] { 1.0F, 1.0F, 0.0F, (float)0.5 } };;
            }
            return _blendBarEx;
        }

        /// <summary>
        /// Unlike the factories above, this returns a new instance on every call and caches
        /// nothing.
        /// </summary>
        private Blend EmptyBlend()
        {
            return new Blend();
        }
        #endregion

        /// <summary>
        /// Any style without a case below, including values outside the enum, falls through to
        /// EmptyBlend.
        /// </summary>
        public Blend GetBlend(GradientBlendStyle style)
        {
            switch (style)
            {
                case GradientBlendStyle.Center:
                    return CenterBlend();
                case GradientBlendStyle.BlendBarFlat:
                    return BarBlendFlat();
                case GradientBlendStyle.BlendBarEx:
                    return BarBlendEx();
                case GradientBlendStyle.Blend25:
                    return Blend25();
                case GradientBlendStyle.Blend38:
                    return Blend38();
                case GradientBlendStyle.Blend62:
                    return Blend62();
                case GradientBlendStyle.Blend75:
                    return Blend75();
            }
            return EmptyBlend();
        }

    }
}
