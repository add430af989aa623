/*
 * Reads JSON from a named embedded resource and deserializes it on a thread-pool task. It can read
 * either the whole text or the value under one top-level node. The telemetry service is resolved
 * at construction, and only the whole-text overload reports exceptions to it.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using TALVENOR.Framework.Logs;
using TALVENOR.Utils;

namespace TALVENOR.Services
{
    public class MockService
    {

        private readonly ITelemetryService  PZTelemetryService;

        public MockService()
        {
            PZTelemetryService =  ServiceLocator.Instance.Resolve<ITelemetryService>();
        }

        protected Task<T> ReadFile<T>(string fileName)
        {
            string jsonResponse = EmbeddedResourceManager.Load(fileName);

            // The try covers only starting the task. A parse error inside Task.Run surfaces when
            // the task is awaited, not in this catch.
            try
            {
                if (!String.IsNullOrEmpty(jsonResponse))
                {
                    return Task.Run(() =>
                    {
                        return JsonSerializer.Deserialize<T>(jsonResponse);
                    });
                }

            }
            catch (Exception e)
            {
                PZTelemetryService.TrackException(e);

            }

            // Empty or missing resource text gives null here, not a completed task.
            return null;
        }

        protected Task<T> ReadFile<T>(string fileName, string node)
        {
            string jsonResponse = EmbeddedResourceManager.Load(fileName);

            if (!String.IsNullOrEmpty(jsonResponse))
            {

                // This overload has no catch, so a parse error or an absent node reaches the
                // caller.
                var jsonResult = JsonSerializer.Deserialize<JsonObject>(jsonResponse);
                // The node's value is turned back into JSON text and parsed a second time as T.
                // For example, the array under Data becomes a list.
                var data = jsonResult[node].ToString();

                if (!String.IsNullOrEmpty(data))
                {
                    return Task.Run(() =>
                    {
                        return JsonSerializer.Deserialize<T>(data);
                    });
                }
            }

            return null;
        }
    }
}
