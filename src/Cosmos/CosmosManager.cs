using Microsoft.Azure.Documents.Client;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Newtonsoft.Json;
using Japanese;

namespace Japanese.Cosmos
{
    public class CosmosManager
    {
        // The Azure Cosmos DB endpoint.
        private const string accountURL = "https://log-store.example:443/";

        // The primary key for the Azure Cosmos account.
        private const string accountKey = "YOUR_ACCOUNT_KEY";

        private const string databaseId = "Anki+";
        private const string collectionId = "Logs";

        /// <summary>
        /// Entry point to call methods that operate on Azure Cosmos DB resources
        /// </summary>
        private DocumentClient client;
        private Uri collectionLink = UriFactory.CreateDocumentCollectionUri(databaseId, collectionId);

        public async Task<bool> InsertLogItem(LogBase item)
        {
            try
            {
                if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    // Built here, inside the try, so a bad key fails this call, not App's start.
                    client = client ?? new DocumentClient(new Uri(accountURL), accountKey);
                    // At most ten stored rows are sent per call; any others wait for later online
                    // calls.
                    var lastItems = App.DB.GetCosmosLimit10();
                    foreach (var row in lastItems)
                    {
                        var serType = Type.GetType(row.SerializedType);
                        var theItem = JsonConvert.DeserializeObject(row.SerializedItem, serType);
                        await client.CreateDocumentAsync(collectionLink, theItem);
                        // Each row is deleted only after its send succeeds. If a send throws, that
                        // row and the rest stay queued, while the rows already sent are gone.
                        App.DB.DeleteCosmos(row.CosmosId);
                    }
                    await client.CreateDocumentAsync(collectionLink, item);
                    return true;
                }
                else
                {
                    // The concrete type's full name is stored beside the JSON so line 45 can
                    // rebuild the entry as its subclass rather than as LogBase.
                    var fullname = item.GetType().FullName;
                    var serializeType = SerializeBaseClass(item);
                    App.DB.AddCosmos(fullname, serializeType);
                    // False here means queued locally, not sent.
                    return false;
                }
            }
            catch (Exception)
            {
                // An online failure queues the new item as offline does, and returns false.
                App.DB.AddCosmos(item.GetType().FullName, SerializeBaseClass(item));
                return false;
            }
        }

        public static string SerializeBaseClass<T>(T item) where T : LogBase {
            var CosmosRow = JsonConvert.SerializeObject(item);
            return CosmosRow;
        }
    }
}
