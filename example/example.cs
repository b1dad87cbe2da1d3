// 先启动替身：dotnet run stubs/evnerex.cs
#:project ../src/jiaoxiaotiku.csproj
using jiaoxiaotiku;
// Logs in, then prints lesson questions, feeding each returned ID back into Next until it returns
// null.
var user = EvneRexService.Login("zhang", "123456");
Console.WriteLine($"登录错误号 {user.ErrorNo}，用户 {user.UserID}");
for (var q = EvneRexService.Next(0, 1); q != null; q = EvneRexService.Next(q.ID, 1))
    Console.WriteLine($"{q.ID}. {q.Title} A.{q.A} B.{q.B} 答案 {q.Answer}");
