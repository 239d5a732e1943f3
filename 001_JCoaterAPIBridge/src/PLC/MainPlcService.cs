/*
 * Connects to an S7-1500 controller and exchanges data through data block 802: a request structure
 * at byte 556, a result code at byte 0 and the recipe from byte 2. UpdateTags reads only the
 * request, so that is the only data refreshed from the controller. Main reacts to the request and
 * then calls WriteJCoaterRecipe followed by ResetRequestBit.
 */
using JCoaterAPIBridge.Data;
using JCoaterAPIBridge.PLC.Tags;
using ZallaLor.PLC.Configuration;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.Service;
using S7.Net;
using System.Threading;

namespace JCoaterAPIBridge.PLC
{
    public partial class MainPlcService : PlcService
    {
        public const int DBNumber = 802;

        #region Object fields

        private readonly IPlcConfiguration _plcConfiguration;

        #endregion

        #region Input tag fields

        private PlcUIntTag2 _resultCodeTag;
        private PlcClassTag<JCoaterAPIRecipe> _recipeTag;
        private PlcClassTag<JCoaterAPIBridge.PLC.Tags.JCoaterOutput> _requestTag;

        #endregion

        #region Property Output Tags

        public JCoaterAPIBridge.PLC.Tags.JCoaterOutput Request => _requestTag.Value;

        #endregion

        #region Constructors

        public MainPlcService(IPlcConfiguration plcConfiguration)
        {

            _plcConfiguration = plcConfiguration;
            // CPU type is fixed; only address, rack and slot come from configuration.
            _client = new Plc(CpuType.S71500, _plcConfiguration.IP, _plcConfiguration.Rack, _plcConfiguration.Slot);

            _requestTag = new PlcClassTag<JCoaterAPIBridge.PLC.Tags.JCoaterOutput>(DataType.DataBlock, DBNumber, 556);

            _resultCodeTag = new PlcUIntTag2(DataType.DataBlock, DBNumber, 0);
            // The recipe starts right after the result code, whose ushort value takes bytes 0 and
            // 1.
            _recipeTag = new PlcClassTag<JCoaterAPIRecipe>(DataType.DataBlock, DBNumber, 2);

        }

        #endregion

        #region public methods

        public override void Initialize()
        {
            
        }
        #endregion

        #region Private methods

        protected override void UpdateTags(CancellationToken ct)
        {
            // Only the request tag is read on each update; the result and recipe tags are
            // write-only here.
            ReadTag(_requestTag);
        }
        #endregion

        #region Command handling

        public void WriteJCoaterRecipe(ushort resultCode, JCoaterAPIRecipe recipe)
        {
            // A null recipe throws before either tag is written, so the PLC keeps its previous
            // recipe and code.
            if (recipe is null)
            {
                throw new ArgumentNullException("Receptura byla null.");
            }

            _resultCodeTag.Value = resultCode;
            _recipeTag.Value = recipe;

            // The recipe is written before the result code, so the code lands only once the recipe
            // data is already in the block.
            WriteTag(_recipeTag);
            WriteTag(_resultCodeTag);
        }

        public void ResetRequestBit()
        {
            // Clears the flag on the locally held request value. What reaches the PLC is whatever
            // the tag's serialization produces from it.
            _requestTag.Value.GetRecipeFlag.Value = false;
            WriteTag(_requestTag);
        }

        #endregion
    }
}
