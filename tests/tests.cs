/*
 * xUnit checks of EvneRexService against a running server, with expected values that match the
 * stub's bank and users. The tests share that server's state: they change passwords and then set
 * them back, and they add wrong-question entries and then clear them, so reruns start from the
 * same data.
 */
#:package xunit.v3@4.0.3
#:project ../src/jiaoxiaotiku.csproj
#:property PublishAot=false
using System.Data;
using Xunit;
using static jiaoxiaotiku.Common.QuestionType;
using static jiaoxiaotiku.EvneRexService;

public class EvneRexServiceTests
{
    static string Ids(DataSet set) => string.Join(",", set.Tables[0].Rows.Cast<DataRow>().Select(r => r["ID"]));
    [Fact] public void SignIn() => Assert.Equal((1, 2, 1), (Login("zhang", "123456").UserID, Login("zhang", "x").ErrorNo, Login("li", "x").ErrorNo));
    [Fact] public void ChangeLoginPassword() => Assert.Equal((2, 0, 0), (ChangePwd(1, "x", "1").ErrorNo, ChangePwd(1, "123456", "1").ErrorNo, ChangePwd(1, "1", "123456").ErrorNo));
    /// <summary>
    /// Tuple elements are evaluated left to right, so each password is changed before the call that
    /// sets it back.
    /// </summary>
    [Fact] public void MockExamPasswords() => Assert.Equal((0, 0, 0, 0), (ChangePwd1(1, getlesson1psw(1), "a"), ChangePwd4(1, getlesson4psw(1), "b"), ChangePwd1(1, "a", "111"), ChangePwd4(1, "b", "444")));
    [Fact] public void Subjects() => Assert.Equal(["科目一", "科目四"], GetLession().Select(l => l.Name));
    [Fact] public void SingleChoice() => Assert.Equal(("B", 1L, 1, "1,2"), (dan_Question(Next(1, 1).ID).Answer, Preview(2, 1).ID, dan_Count(4), Ids(dan_GetIDs(1))));
    /// <summary>
    /// With the stub's bank, category 1 holds single-choice questions 1 and 2, so index 1 giving 2
    /// shows that positions count from zero.
    /// </summary>
    [Fact] public void ByCategory() => Assert.Equal((2L, 7L, 8L, 1, 2, 2), (dan_Question_byIndex(1, 1).ID, duo_Question_byIndex(1, 2).ID, pan_Question_byIndex(0, 2).ID, dan_Count_All(2), duo_Count_All(2), pan_Count_All(2)));
    [Fact] public void Picture() => Assert.Equal(("5.jpg", 4L, "4,5"), (tu_Question(tu_Next(4, 1).ID).Pic, tu_Preview(5, 1).ID, Ids(tu_GetIDs(1))));
    [Fact] public void MultipleChoice() => Assert.Equal((7L, 6L, "6,7"), (duo_Question(duo_Next(6, 4).ID).ID, duo_Preview(7, 4).ID, Ids(duo_GetIDs(4))));
    [Fact] public void TrueOrFalse() => Assert.Equal(("A", 8L, "8,9"), (pan_Question(pan_Next(8, 1).ID).Answer, pan_Preview(9, 1).ID, Ids(pan_GetIDs(1))));
    [Fact] public void WrongQuestionBook()
    {
        foreach (var (lesson, id) in new[] { (1, 1), (1, 2), (4, 3) }) cuo_Add(new() { LessonID = lesson, Type = (int)Dan, QuestionID = id, UserID = 1 });
        // Reading from the innermost call: the next entry after question 1 is 2, and the entry
        // before 2 is 1, so entry 1 is deleted and "2" remains. The lesson-4 entry is left for the
        // per-user clear.
        Assert.Equal((true, "2", true, true), (cuo_del(1, Dan, cuo_Preview(1, Dan, cuo_Next(1, Dan, 1, 1).QuestionID, 1).QuestionID, 1), Ids(cuo_GetIds(1, Dan, 1)), cuo_clear(1, 1), cuo_clear_byUserID(1)));
    }
}
