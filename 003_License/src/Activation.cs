using System.IO.Compression;
using System.Text;
using CommonLibrary;
using System.Management;
using Newtonsoft.Json;
using System.Threading.Tasks;


namespace License
{
    public class Activation
    {
        public Activation()
        {
        }

        public void GenerateRequestFile(string emailAddress, string savePath)
        {
            RequestModel requestModel = new()
            {
                Version = 1,
                DateTime = DateTime.UtcNow,
                Email = emailAddress,
                Signature = "",
                Previous = null,
                SerialNumber = GetSerialNumber()
            };
            
            var key1Hash = Util.GetHash(Util.GetHashString(emailAddress));
            byte[] key1 = new byte[24];
            Array.Copy(key1Hash, 0, key1, 0, 24);
            
            var signatureHash = Util.GetHash(JsonConvert.SerializeObject(requestModel));
            var enc = Util.TripleDesEncrypt(key1, signatureHash);
            requestModel.Signature = Convert.ToBase64String(enc.ToArray());
            
            Util.SaveStringToZipFile(savePath, JsonConvert.SerializeObject(requestModel, Formatting.Indented));
        }

        private string GetSerialNumber()
        {
            //Get CPU SerialNumber
            string cpuSerialNumber = string.Empty;
            foreach (ManagementObject mo in new ManagementClass("win32_processor").GetInstances())
            {
                cpuSerialNumber = mo.Properties["processorID"].Value.ToString();
                break;
            }
            //Get Serial Number of local hard disk
            string hardDriveSerialNumber;
            ManagementObject disk = new("win32_logicaldisk.deviceid=\"C:\"");
            disk.Get();
            hardDriveSerialNumber = disk["VolumeSerialNumber"].ToString();

            return "C:" + cpuSerialNumber + ";d:" + hardDriveSerialNumber;

        }
    }

    public class RequestModel
    {
        public int Version { get; set; }
        public DateTime DateTime { get; set; }
        public string Email { get; set; }
        public string SerialNumber { get; set; }
        public string Signature { get; set; }
        public RequestModel? Previous { get; set; }
    }

    public class WebApiSettingsModel
    {
        public string Url { get; set; }
        public string ApiKey { get; set; }
    }

    public class ResponseModel
    {
        public int Version { get; set; }
        public DateTime DateTime { get; set; }
        public RequestModel? Request { get; set; }
        public WebApiSettingsModel? WebApiSettings { get; set; }
        public DateTime ValidateTo { get; set; }
        public string Signature { get; set; }
    }

    public class ValidateToken
    {
        public bool IsError { get; set; }
        public int RemainingDays { get; set; } = 0;

        public string ErrMsg { get; set; }
        public WebApiSettingsModel? WebApiSettings { get; set; }
    }

    public class Validator
    {
        static Validator? _instatic;

        public Validator()
        {
        }

        public static Validator Instance
        {
            get
            {
                if (_instatic is null)
                {
                    _instatic = new Validator();
                }
                return _instatic;
            }
        }

        public static async Task <ValidateToken> IsValid()
        {
#if !DEBUG
            try
#endif
            {
                var responseModel = GetResponseModel();
                
                if (responseModel.Request is null || string.IsNullOrEmpty(responseModel.Request.Email))
                {
                    throw new Exception("Request model is not valid");
                }

                var sig = Util.GetHashString(Util.GetHashString(responseModel.Request.Email));
                if (responseModel.Signature != sig)
                {
                    throw new Exception("Signature is not valid");
                }
                DateTime date;
                try
                {
                    date =await Util.OnlineDateTime();
                }
                catch (Exception ex)
                {
                    Logger.Instance.AddError("Validator", ex.Message);
                    date = DateTime.Now.ToUniversalTime();
                }

                var days = (responseModel.ValidateTo - date).Days;
                
                return new ValidateToken { IsError = false, ErrMsg = "", RemainingDays = days, WebApiSettings = responseModel.WebApiSettings };
            }
#if !DEBUG
            catch (Exception ex)
            {
                return new ValidateToken { IsError = true, RemainingDays = 0, ErrMsg = ex.Message };
            }
#endif

        }

        public static string ExpireDate
        {
            get {
                try
                {
                    var date = GetResponseModel().ValidateTo;
                    return date.ToString("yyyy/MM/dd hh:mm tt");
                }
                catch
                {
                    return "NA";
                };
            }
        }

        private static ResponseModel GetResponseModel()
        {
            var filepath=AppDomain.CurrentDomain .BaseDirectory + "/ActivationResponse.txt.gz";
            if(!File.Exists(filepath))
            {
                throw new Exception("File not exist");
            }
            var data=Util.ReadStringFromZipFile(filepath);
            if(string.IsNullOrEmpty(data) || data.Length <10)
            {
                throw new Exception("File length error");
            }
            if (data[..5][..3] != Encoding.ASCII.GetString([80, 77, 80]))
            {
                throw new Exception("Invalid version part");
            }
            data = data[3..];
            var ver = 0;
            if (!int.TryParse(data[..3], out ver))
            {
                throw new Exception("Invalid Version");
            }
            if (ver > 2)
            {
                throw new Exception("Unsupported version");
            }
            data=data[3..];

            string jsonData = FirstDecryptFromBase64(data);
            if (jsonData == string.Empty) throw new Exception ("Decryption failed");
            return JsonConvert.DeserializeObject<ResponseModel>(jsonData)!;
        }

        private static string FirstDecryptFromBase64(string rawData)
        {
#if !DEBUG
            try
#endif
            {
                byte[] data = Convert.FromBase64String(rawData);
                var keyHashArray =Util.HexStringToByteArray(Properties.Data.Key1);
                var decrypted = Util.TripleDesDecrypt(keyHashArray, data);
                return Encoding.UTF8.GetString(decrypted);

            }
#if !DEBUG
            catch (Exception) when (Logger.IsRelease)
            {
                return string.Empty;
            }
#endif

        }
    }

}
