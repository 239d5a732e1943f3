/*
 * Tracks a boolean along with whether its latest assignment was a rising or a falling edge.
 */
namespace ZallaLor.PLC.DataTypes {
    public class PlcBit {

        private bool _value = false;
        private bool _riseEdge = false;
        private bool _fallEdge = false;
        public bool Value {
            get => _value;
            // Edges describe only the latest set. Going from false to true gives RiseEdge true;
            // setting true again clears it, because an unchanged value counts as no edge.
            set {
                if(!_value && value) {
                    _riseEdge = true;
                }
                else {
                    _riseEdge= false;
                }
                
                if(_value && !value) {
                    _fallEdge = true;
                }
                else {
                    _fallEdge = false;
                }
                _value= value;
            }
        }

        public bool RiseEdge {get => _riseEdge; }
        public bool FallEdge {get => _fallEdge; }
    }
}
