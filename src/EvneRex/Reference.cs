/*
 * Calls the evnerex SOAP service over HTTP and defines the data it exchanges. Each public method
 * passes its arguments to Call. Call names the operation after the calling method, serializes each
 * argument under its parameter name, wraps them in a SOAP envelope and posts it synchronously. The
 * first element in the reply named after the operation plus Result becomes the return value. The
 * stub server reuses Write, Read, Envelope and both namespaces.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace jiaoxiaotiku.EvneRex
{
    //ErrorNo：0 成功，1 无此用户，2 密码错误
    public class DTO { public int ErrorNo, UserID; }
    public class Lesson { public long ID; public string Name; }
    /// <summary>
    /// These fields are shared by every question kind; the four subclasses give each call family
    /// its own return type, and only TuQuestions adds a field, Pic.
    /// </summary>
    public class Question { public long ID, LessonID, CateID; public string Title, A, B, C, D, Answer; }
    public class DanQuestions : Question { }
    public class DuoQuestions : Question { }
    public class PanQuestions : Question { }
    public class TuQuestions : Question { public string Pic; }
    /// <summary>
    /// Entry of the wrong-question book; Type holds a question-type number as an int, e.g.
    /// (int)Common.QuestionType.Dan in the tests.
    /// </summary>
    public class CuotiKu { public long ID, LessonID, QuestionID; public int Type, UserID; }

    public class evnerexSoapClient
    {
        internal static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        static readonly HttpClient http = new();
        /// <summary>
        /// Read once, when the type is first used, so changing the variable afterwards has no
        /// effect.
        /// </summary>
        static readonly string url = Environment.GetEnvironmentVariable("EVNEREX_URL") ?? "http://localhost:5000/evnerex.asmx";

        /// <summary>
        /// The root gets the given name and namespace, e.g. a string argument becomes a UserName
        /// element, not a string element.
        /// </summary>
        static XmlSerializer Serializer(Type type, XName root) => new(type, new XmlRootAttribute(root.LocalName) { Namespace = root.NamespaceName });
        internal static XElement Write(Type type, XName root, object value)
        {
            var doc = new XDocument();
            // The writer must be disposed before Root is read, or the serialized content is not
            // flushed into the document.
            using (var writer = doc.CreateWriter()) Serializer(type, root).Serialize(writer, value);
            return doc.Root;
        }
        /// <summary>
        /// Uses the element's own name as the expected root, so it can read any argument or Result
        /// element without being told its name.
        /// </summary>
        internal static object Read(Type type, XElement element) => Serializer(type, element.Name).Deserialize(element.CreateReader());
        internal static XDocument Envelope(XElement body) => new(new XElement(Soap + "Envelope", new XElement(Soap + "Body", body)));

        /// <summary>
        /// name defaults to the caller, so Call must be called directly from a uniquely named
        /// method of this class, with args in that method's parameter order.
        /// </summary>
        T Call<T>(object[] args, [CallerMemberName] string name = null)
        {
            // Element names come from parameter names, so renaming a parameter changes the
            // request; e.g. Login sends UserName and PassWord elements.
            var body = new XElement(Tempuri + name, GetType().GetMethod(name).GetParameters().Select((p, i) => Write(p.ParameterType, Tempuri + p.Name, args[i])));
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(Envelope(body).ToString(), Encoding.UTF8, "text/xml") };
            request.Headers.Add("SOAPAction", Tempuri.NamespaceName + name);
            // A non-success status throws HttpRequestException; otherwise the Result element is
            // searched for anywhere in the reply.
            var result = XDocument.Load(http.Send(request).EnsureSuccessStatusCode().Content.ReadAsStream()).Descendants(Tempuri + (name + "Result")).FirstOrDefault();
            // With no Result element this returns the default: null, 0 or false. The stub leaves
            // the element out when it has no answer, which is how a Next past the last question
            // comes back null.
            return result == null ? default : (T)Read(typeof(T), result);
        }

        public DTO Login(string UserName, string PassWord) => Call<DTO>([UserName, PassWord]);
        public DTO ChangePwd(int UserId, string OldPwd, string NewPwd) => Call<DTO>([UserId, OldPwd, NewPwd]);
        public int ChangePwd1(int UserId, string OldPwd, string NewPwd) => Call<int>([UserId, OldPwd, NewPwd]);
        public int ChangePwd4(int UserId, string OldPwd, string NewPwd) => Call<int>([UserId, OldPwd, NewPwd]);
        public string getLesson1psw(int UserId) => Call<string>([UserId]);
        public string getLesson4psw(int UserId) => Call<string>([UserId]);
        public Lesson[] GetLession() => Call<Lesson[]>([]);
        /// <summary>
        /// Next and Preview have no prefix and return single-choice questions.
        /// </summary>
        public DanQuestions Next(long CurrentID, long LessonID) => Call<DanQuestions>([CurrentID, LessonID]);
        public DanQuestions Preview(long CurrentID, long LessonID) => Call<DanQuestions>([CurrentID, LessonID]);
        public DanQuestions dan_Question(long ID) => Call<DanQuestions>([ID]);
        public DanQuestions dan_ByIndex(long ID, long cateid) => Call<DanQuestions>([ID, cateid]);
        public int dan_Count(long LessonID) => Call<int>([LessonID]);
        public int dan_Count_All(long CateID) => Call<int>([CateID]);
        /// <summary>
        /// DataSet results are read through DataSet's own XML serialization.
        /// </summary>
        public DataSet dan_GetIDs(long LessonID) => Call<DataSet>([LessonID]);
        public TuQuestions tu_Next(long CurrentID, long LessonID) => Call<TuQuestions>([CurrentID, LessonID]);
        public TuQuestions tu_Preview(long CurrentID, long LessonID) => Call<TuQuestions>([CurrentID, LessonID]);
        public TuQuestions tu_Question(long ID) => Call<TuQuestions>([ID]);
        public DataSet tu_GetIDs(long LessonID) => Call<DataSet>([LessonID]);
        public DuoQuestions duo_Next(long CurrentID, long LessonID) => Call<DuoQuestions>([CurrentID, LessonID]);
        public DuoQuestions duo_Preview(long CurrentID, long LessonID) => Call<DuoQuestions>([CurrentID, LessonID]);
        public DuoQuestions duo_Question(long ID) => Call<DuoQuestions>([ID]);
        public DuoQuestions duo_ByIndex(long ID, long cateid) => Call<DuoQuestions>([ID, cateid]);
        public DataSet duo_GetIDs(long LessonID) => Call<DataSet>([LessonID]);
        public int duo_Count_All(long CateID) => Call<int>([CateID]);
        public PanQuestions pan_Next(long CurrentID, long LessonID) => Call<PanQuestions>([CurrentID, LessonID]);
        public PanQuestions pan_Preview(long CurrentID, long LessonID) => Call<PanQuestions>([CurrentID, LessonID]);
        public PanQuestions pan_Question(long ID) => Call<PanQuestions>([ID]);
        public PanQuestions pan_ByIndex(long ID, long cateid) => Call<PanQuestions>([ID, cateid]);
        public DataSet pan_GetIDs(long LessonID) => Call<DataSet>([LessonID]);
        public int pan_Count_All(long CateID) => Call<int>([CateID]);
        public CuotiKu cuo_Next(long LessonID, int Type, long QuestionID, int UserID) => Call<CuotiKu>([LessonID, Type, QuestionID, UserID]);
        public CuotiKu cuo_Preview(long LessonID, int Type, long QuestionID, int UserID) => Call<CuotiKu>([LessonID, Type, QuestionID, UserID]);
        public long cuo_Add(CuotiKu model) => Call<long>([model]);
        public bool cuo_del(long LessonID, int Type, long QuestionID, int UserID) => Call<bool>([LessonID, Type, QuestionID, UserID]);
        public bool cuo_clear(long LessonID, int UserID) => Call<bool>([LessonID, UserID]);
        public bool cuo_clear_all(int UserID) => Call<bool>([UserID]);
        public DataSet cuo_GetIds(long lessonid, int type, int userid) => Call<DataSet>([lessonid, type, userid]);
    }
}
