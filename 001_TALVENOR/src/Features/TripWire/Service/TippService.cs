/*
 * Sends a multipart form to the TIU endpoint through a Refit client and returns the reply read as
 * TippTrainingDetails. The form carries the player id, the public key and a signature. The
 * signature is built by hashing the public key joined to the secret key with MD5 and turning the
 * result into lowercase hex. That hex text is then hashed with HMAC-SHA1 using the secret key,
 * Base64-encoded and URL-encoded. App.CurrentSettings and App.UserSession must be set before the
 * constructor and GetTippDataFromTiu run.
 */
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Services;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace TALVENOR.Features.TripWire.Service
{
    public class TippService : BaseService, ITippService
    {
        readonly ITripWireAPI TripWireAPI;
        public TippService()
        {
            // The client's base address comes from TiuServiceUrl, and Refit builds the
            // ITripWireAPI implementation on top of it.
            var client = HttpClientFactory.CreateBasic(App.CurrentSettings.TiuServiceUrl);
            TripWireAPI = Refit.RestService.For<ITripWireAPI>(client);
        }

        public async Task<TippTrainingDetails> GetTippDataFromTiu()
        {
            var content = new MultipartFormDataContent();

            // Each pair becomes one form part whose name is the key. The names match the JSON
            // names in TippStatusRequest.
            var formParameters = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("player_id", App.UserSession.PlayerId),
                new KeyValuePair<string, string>("public_key", App.CurrentSettings.TripWireTiuPublicKey),
                new KeyValuePair<string, string>("signature",
                GetTiuApiSignatureString(
                                        App.CurrentSettings.TripWireTiuPublicKey ?? "",
                                        "YOUR_TIU_SECRET_KEY"))
            };

            foreach (var parameter in formParameters)
                content.Add(new StringContent(parameter.Value), parameter.Key);
            return await TripWireAPI.TiuService(content);
        }

        string GetTiuApiSignatureString(string publicKey, string secretKey)
        {
            try
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    var textToEncrypt = $"{publicKey}{secretKey}";
                    var textToEncryptBytes = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);
                    // MD5 always gives 16 bytes, which ByteToString turns into 32 hex characters.
                    var encryptedBytes = md5.ComputeHash(textToEncryptBytes);
                    var encryptedString = ByteToString(encryptedBytes);

                    // The hex text is pure ASCII, so ASCII and UTF-8 give the same bytes here.
                    var data = System.Text.Encoding.ASCII.GetBytes(encryptedString);
                    // Encoding.ASCII turns any non-ASCII character in the secret into '?', so the
                    // HMAC key and the MD5 input can differ for such secrets.
                    var key = System.Text.Encoding.ASCII.GetBytes(secretKey);

                    using (var hmac = new System.Security.Cryptography.HMACSHA1(key))
                    {
                        // The 20-byte HMAC-SHA1 value gives 28 Base64 characters.
                        // HttpUtility.UrlEncode then escapes '+', '/' and '=' as %2b, %2f and %3d.
                        return HttpUtility.UrlEncode(Convert.ToBase64String(hmac.ComputeHash(data)));
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure is sent to telemetry and the signature becomes null instead of being
                // thrown.
                PZTelemetryService.TrackException(ex);
                return null;
            }
        }

        string ByteToString(byte[] data)
        {
            string output = "";
            foreach (var t in data)
            {
                // "X2" writes each byte as two uppercase hex digits, so 10 becomes "0A". The whole
                // string is lower-cased at the end, giving "0a".
                output += t.ToString("X2");
            }
            return output.ToLower();
        }
    }
}
