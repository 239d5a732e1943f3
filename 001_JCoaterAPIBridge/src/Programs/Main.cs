/*
 * View model that links the PLC to the recipe web service. Each PLC data update raises a change
 * for RequestTag. When the request flag reports a rising edge, the order and operation numbers are
 * used to load a recipe, write it with a result code and then clear the request bit. ResultCode
 * and the recipe carry state between loading and sending, so the manual buttons in MainWindow use
 * the same pair. Every step logs its outcome and puts it in Message for display.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using JCoaterAPIBridge.APIClient;
using JCoaterAPIBridge.Configuration;
using JCoaterAPIBridge.Data;
using JCoaterAPIBridge.PLC;
using JCoaterAPIBridge.PLC.Tags;
using ZallaLor.Common.Logger;

namespace JCoaterAPIBridge.Programs
{
    public partial class Main : ObservableObject
    {

        /// <summary>
        /// Holds a BridgeResultCodes value cast to ushort. It starts as EmptyResponse, so a send
        /// before any load reports that code.
        /// </summary>
        private ushort _resultCode;
        public ushort ResultCode
        {
            get => _resultCode;
            set => SetProperty(ref _resultCode, value);
        }

        private string _message;
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        private readonly ConfigurationService _configurationService;
        private readonly MainPlcService _plcService;
        private readonly WebAPIClient _webApiService;
        private readonly Logger _logger;

        private JCoaterAPIRecipe _recipe;

        /// <summary>
        /// The setter raises a change for CurrentRecipe, because that text is derived from _recipe.
        /// Assigning the field directly, as the constructor does, raises nothing.
        /// </summary>
        private JCoaterAPIRecipe Recipe
        {
            get
            {
                return _recipe;
            }
            set
            {
                _recipe = value;
                OnPropertyChanged(nameof(CurrentRecipe));
            }
        }

        public string CurrentRecipe
        {
            get
            {
                // A null recipe shows as an empty string instead of throwing.
                return _recipe is null ? string.Empty : _recipe.ToString();
            }
        }

        public JCoaterAPIBridge.PLC.Tags.JCoaterOutput RequestTag => _plcService.Request;
        
        private bool _plcConnectionStatus = false;
        public bool PlcConnectionStatus

        {
            get => _plcConnectionStatus;
            private set => SetProperty(ref _plcConnectionStatus, value);
        }

        public ObservableCollection<string> EventLog { get; init; }

        public Main()
        {
            _resultCode = (ushort)BridgeResultCodes.EmptyResponse;
            // Configuration is created first, because the web client and PLC service read their
            // addresses from it.
            _configurationService = new ConfigurationService();
            _webApiService = new WebAPIClient(_configurationService.ApiAddress);
            _plcService = new MainPlcService(_configurationService);
            _logger = new Logger();

            _plcService.DataUpdated += OnPlcDataUpdated;

            // Both handlers are subscribed here, but communication with the controller begins only
            // when Initialize calls Enable.
            _plcService.ConnectionChanged += OnPlcConnectionChanged;

            _recipe = JCoaterAPIRecipe.Empty;

        }

        private void OnPlcConnectionChanged(object sender, EventArgs e)
        {
            // Open, Executing and Fetching count as connected. Closed, Connecting, Broken and any
            // other state count as disconnected.
            PlcConnectionStatus = _plcService.State switch
            {
                System.Data.ConnectionState.Closed => false,
                System.Data.ConnectionState.Open => true,
                System.Data.ConnectionState.Connecting => false,
                System.Data.ConnectionState.Executing => true,
                System.Data.ConnectionState.Fetching => true,
                System.Data.ConnectionState.Broken => false,
                _ => false,
            };
        }

        public void Initialize()
        {
            _plcService.Enable();
        }

        private void OnPlcDataUpdated(object sender, EventArgs e)
        {
            // Raised on every update so that bindings re-read the request fields.
            OnPropertyChanged(nameof(RequestTag));

            // The exchange starts only when RiseEdge is true, not on every update in which the
            // flag is read.
            if (_plcService.Request.GetRecipeFlag.RiseEdge)
            {
                StartRecipeExchange(_plcService.Request.OrderNo, _plcService.Request.OperationNo);
            }
        }

        /// <summary>
        /// The order matters: the recipe is loaded first, then recipe and code are written, and the
        /// request bit is cleared last, so the controller sees its flag drop only after the result
        /// is in place. When the write fails, the bit stays set.
        /// </summary>
        public async void StartRecipeExchange(string orderNo, string operationNo)
        {
            await LoadRecipeAsync(orderNo, operationNo);
            // A failed load has already set an empty recipe and an error code, so the controller
            // receives a result code for every request.
            if (SendResultToPlc())
            {
                ResetRequestBit();
            }
        }

        /// <summary>
        /// Maps each outcome to a recipe and code pair: blank numbers give WrongArguments, any
        /// other exception (HTTP failure, invalid JSON) gives ApiError, a null result gives
        /// EmptyResponse, and otherwise Success. Every branch sets both Recipe and ResultCode.
        /// </summary>
        public async Task LoadRecipeAsync(string orderNo, string operationNo)
        {

            string msg = $"Obdržen požadavek na recepturu orderNo: {orderNo}, operationNo: {operationNo}: ";
            _logger.Log(msg);
            Message = msg;

            JCoaterAPIRecipe? apiRecipe;

            try
            {
                apiRecipe = await _webApiService.GetRecipeAsync(orderNo, operationNo);
            }
            catch (ArgumentException ex)
            {
                _logger.Log("\t" + ex.Message);
                Message = ex.Message;
                Recipe = JCoaterAPIRecipe.Empty;
                ResultCode = (ushort)BridgeResultCodes.WrongArguments;
                return;
            }
            catch (Exception e)
            {
                _logger.Log("\t" + e.Message);
                Message = e.Message;
                Recipe = JCoaterAPIRecipe.Empty;
                ResultCode = (ushort)BridgeResultCodes.ApiError;
                return;
            }

            if (apiRecipe is null)
            {
                msg = "K odpovídajícímu požadavku neposlal server žádná data.";
                _logger.Log("\t" + msg);
                Message = msg;
                Recipe = JCoaterAPIRecipe.Empty;
                ResultCode = (ushort)BridgeResultCodes.EmptyResponse;
                return;
            }

            msg = "Receptura úspěšně stažena z API.";
            _logger.Log("\t" + msg);
            Message = msg;

            Recipe = apiRecipe;
            ResultCode = (ushort)BridgeResultCodes.Success;
        }

        /// <summary>
        /// Also called from the manual send button, so it writes whatever recipe and code were
        /// loaded last. Returns false when the write failed.
        /// </summary>
        public bool SendResultToPlc()
        {
            try
            {
                // Sends the stored field and the current ResultCode. A null recipe makes
                // WriteJCoaterRecipe throw, which lands in the catch below.
                _plcService.WriteJCoaterRecipe(ResultCode, _recipe);

            }
            catch (Exception ex)
            {
                _logger.Log("\t" + ex.Message);
                Message = ex.Message;
                // Returning false keeps StartRecipeExchange from clearing the request bit.
                return false;
            }

            string msg = "Výsledek odeslán do řídícího systému.";
            _logger.Log("\t" + msg);
            Message = msg;
            return true;
        }

        public void ResetRequestBit()
        {
            // A failure is logged and shown but not rethrown, so the caller of this exchange sees
            // no exception.
            try
            {
                _plcService.ResetRequestBit();
            }
            catch (Exception ex)
            {
                _logger.Log(ex.Message);
                Message = ex.Message;
            }
        }
    }
}
