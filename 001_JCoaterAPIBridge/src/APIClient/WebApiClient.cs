/*
 * Fetches the recipe for an order and operation from the web service with an authenticated HTTP
 * GET, deserializes the JSON into JCoaterAPIRecipe and reduces its text fields to 7-bit
 * characters. Blank arguments raise ArgumentException, and HTTP or JSON failures propagate to
 * Main.LoadRecipeAsync, which turns them into result codes.
 */
using JCoaterAPIBridge.Data;
using JCoaterAPIBridge.Programs;
using ZallaLor.Common.Logger;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace JCoaterAPIBridge.APIClient
{
    public class WebAPIClient
    {
        /// <summary>
        /// The leading slash makes this path resolve from the root of the base address. The
        /// placeholders receive escaped values, so order "A 1" becomes A%201.
        /// </summary>
        private const string ApiEndPoint = "/Jcoater/GetJcoaterProgram?order={0}&operation={1}";
        private const string User = "Jcoater";
        private const string Password = "<password>";

        private readonly HttpClient _webClient;

        public WebAPIClient(string apiAddress)
        {
            string postData = "Jcoater:<password>";
            _webClient = new HttpClient { BaseAddress = new Uri(apiAddress) };
            string base64EncodedPostData = Convert.ToBase64String(Encoding.ASCII.GetBytes(postData));
            // Set as a default header, so every request made through this HttpClient carries the
            // Basic credentials.
            _webClient.DefaultRequestHeaders.Add("Authorization", $"Basic {base64EncodedPostData}");
        }
  
        public async Task<JCoaterAPIRecipe?> GetRecipeAsync(string orderNo, string operationNo)
        {
            if(string.IsNullOrWhiteSpace(orderNo) || string.IsNullOrWhiteSpace(operationNo))
            {
                throw new ArgumentException("Číslo zakázky nebo číslo operace je prázné.");
            }
            try
            {
                var json = await _webClient.GetStringAsync(string.Format(ApiEndPoint, Uri.EscapeDataString(orderNo), Uri.EscapeDataString(operationNo)));
            
                JCoaterAPIRecipe? recipe = JsonSerializer.Deserialize<JCoaterAPIRecipe>(json);
                // A body of JSON null deserializes to null and reaches the final return null,
                // which the caller reports as EmptyResponse.
                if(recipe is not null)
                {
                    recipe.ProgramName = RemoveDiacritics(recipe.ProgramName);
                    recipe.ProgramDescription = RemoveDiacritics(recipe.ProgramDescription);
                    recipe.Technology = RemoveDiacritics(recipe.Technology);
                    recipe.MaterialWeight = RemoveDiacritics(recipe.MaterialWeight);
                    recipe.Note = RemoveDiacritics(recipe.Note);
                    recipe.NextOperation = RemoveDiacritics(recipe.NextOperation);

                    return recipe;
                    
                }

            }
            catch
            {
                throw;
            }

            return null;
        }

        public string RemoveDiacritics(string text)
        {
            // Null passes through unchanged, so null fields stay null.
            if (text is null)
                return text;

            // Code page 1251 is available only after the code-pages provider is registered, which
            // MainWindow does at start-up. The ASCII decoder turns any byte at or above 0x80 into
            // a question mark.
            byte[] bytes = Encoding.GetEncoding(1251).GetBytes(text);
            return Encoding.ASCII.GetString(bytes);
        }
    }
}
