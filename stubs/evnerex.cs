// 网络服务 evnerex.asmx 的替身：真服务在这里拿不到，以内存题库作答。
#:sdk Microsoft.NET.Sdk.Web
#:project ../src/jiaoxiaotiku.csproj
#:property PublishAot=false
using System.Data;
using System.Xml.Linq;
using jiaoxiaotiku.EvneRex;
using static jiaoxiaotiku.EvneRex.evnerexSoapClient;

//密码：登录、科目一、科目四
User[] users = [new(1, "zhang", ["123456", "111", "444"])];
Lesson[] lessons = [new() { ID = 1, Name = "科目一" }, new() { ID = 4, Name = "科目四" }];
Question[] bank =
[
    Q<DanQuestions>(1, 1, 1, "红灯时应当？", "停车", "通过", "A"),
    Q<DanQuestions>(2, 1, 1, "会车用？", "远光灯", "近光灯", "B"),
    Q<DanQuestions>(3, 4, 2, "雨天应当？", "减速", "急刹", "A"),
    Q<TuQuestions>(4, 1, 1, "图中标志表示？", "禁行", "慢行", "A"),
    Q<TuQuestions>(5, 1, 1, "图中标线表示？", "停车", "让行", "B"),
    Q<DuoQuestions>(6, 4, 2, "疲劳时应当？", "休息", "通风", "AB"),
    Q<DuoQuestions>(7, 4, 2, "高速上禁止？", "倒车", "逆行", "AB"),
    Q<PanQuestions>(8, 1, 2, "酒后可以驾车。", "对", "错", "B"),
    Q<PanQuestions>(9, 1, 2, "应系安全带。", "对", "错", "A"),
];
List<CuotiKu> book = [];
long lastID = 0;

var app = WebApplication.Create(args);
app.MapPost("/evnerex.asmx", async (HttpRequest request) =>
{
    var call = (await XDocument.LoadAsync(request.Body, LoadOptions.None, default)).Root.Element(Soap + "Body").Elements().First();
    var method = typeof(evnerexSoapClient).GetMethod(call.Name.LocalName);
    var result = Answer(method.Name, method.GetParameters().Select(p => Read(p.ParameterType, call.Element(Tempuri + p.Name))).ToArray());
    var response = new XElement(Tempuri + (method.Name + "Response"), result == null ? null : Write(method.ReturnType, Tempuri + (method.Name + "Result"), result));
    return Results.Text(Envelope(response).ToString(), "text/xml");
});
app.Run();

//前缀定题型，Next、Preview 为单选；错题库调用以 UserID 结尾
object Answer(string name, object[] a)
{
    var i = name.IndexOf('_');
    var kind = i < 0 ? "dan" : name[..i];
    var questions = bank.Where(q => q.GetType().Name.ToLower().StartsWith(kind));
    var entries = book.Where(c => c.LessonID == (long)a[0] && c.Type == (int)a[1] && c.UserID == (int)a[^1]).OrderBy(c => c.QuestionID);
    return (kind == "cuo" ? name : name[(i + 1)..]) switch
    {
        "Login" => Login(users.FirstOrDefault(u => u.Name == (string)a[0]), (string)a[1]),
        "ChangePwd" => new DTO { ErrorNo = Change(0, a), UserID = (int)a[0] },
        "ChangePwd1" => Change(1, a),
        "ChangePwd4" => Change(2, a),
        "getLesson1psw" => ById(a[0])?.Passwords[1],
        "getLesson4psw" => ById(a[0])?.Passwords[2],
        "GetLession" => lessons,
        "cuo_Next" => entries.FirstOrDefault(c => c.QuestionID > (long)a[2]),
        "cuo_Preview" => entries.LastOrDefault(c => c.QuestionID < (long)a[2]),
        "cuo_Add" => Add((CuotiKu)a[0]),
        "cuo_del" => book.Remove(entries.FirstOrDefault(c => c.QuestionID == (long)a[2])),
        "cuo_clear" => book.RemoveAll(c => c.LessonID == (long)a[0] && c.UserID == (int)a[1]) > 0,
        "cuo_clear_all" => book.RemoveAll(c => c.UserID == (int)a[0]) > 0,
        "cuo_GetIds" => Ids(entries.Select(c => c.QuestionID)),
        "Next" => questions.FirstOrDefault(q => q.LessonID == (long)a[1] && q.ID > (long)a[0]),
        "Preview" => questions.LastOrDefault(q => q.LessonID == (long)a[1] && q.ID < (long)a[0]),
        "Question" => questions.FirstOrDefault(q => q.ID == (long)a[0]),
        "ByIndex" => questions.Where(q => q.CateID == (long)a[1]).ElementAtOrDefault((int)(long)a[0]),
        "Count" => questions.Count(q => q.LessonID == (long)a[0]),
        "Count_All" => questions.Count(q => q.CateID == (long)a[0]),
        "GetIDs" => Ids(questions.Where(q => q.LessonID == (long)a[0]).Select(q => q.ID)),
    };
}

User ById(object id) => users.FirstOrDefault(u => u.ID == (int)id);
int Check(User user, int k, string password) => user == null ? 1 : user.Passwords[k] != password ? 2 : 0;
DTO Login(User user, string password) => Check(user, 0, password) is var no && no == 0 ? new() { UserID = user.ID } : new() { ErrorNo = no };
int Change(int k, object[] a)
{
    var user = ById(a[0]);
    var no = Check(user, k, (string)a[1]);
    if (no == 0) user.Passwords[k] = (string)a[2];
    return no;
}
long Add(CuotiKu entry)
{
    book.Add(entry);
    return entry.ID = ++lastID;
}
DataSet Ids(IEnumerable<long> ids)
{
    var table = new DataTable("IDs");
    table.Columns.Add("ID", typeof(long));
    foreach (var id in ids) table.Rows.Add(id);
    return new DataSet { Tables = { table } };
}
static T Q<T>(long id, long lesson, long cate, string title, string a, string b, string answer) where T : Question, new()
{
    T q = new() { ID = id, LessonID = lesson, CateID = cate, Title = title, A = a, B = b, Answer = answer };
    if (q is TuQuestions tu) tu.Pic = $"{id}.jpg";
    return q;
}

record User(int ID, string Name, string[] Passwords);
