/*
 * Exposes the remote question-bank service through static methods that pass their arguments to a
 * shared SOAP client and return its results unchanged. Methods are grouped by prefix (dan, tu,
 * duo, pan, cuo), and each group repeats one pattern: step to the next or previous question from a
 * current ID, fetch one question by ID, and load the ID list as a DataSet. The class keeps no
 * position or session state of its own, so callers must carry the current question ID and user ID
 * between calls. Some wrappers forward to client methods with different names, and the cuo methods
 * convert the question-type enum to int before sending it.
 */
using System;
using jiaoxiaotiku.EvneRex;
using System.Data;

namespace jiaoxiaotiku
{
    public class EvneRexService
    {
        /// <summary>
        /// Every method uses this one client. The static initializer creates it when the class is
        /// first used, so if construction throws, every later call to any member fails with
        /// TypeInitializationException. Nothing here closes or replaces it.
        /// </summary>
        static evnerexSoapClient client = new evnerexSoapClient();
        //登录
        public static DTO Login(string UserName, string PassWord)
        {
            // The credentials go to the service unchanged, and the DTO comes back with no check
            // here.
            return client.Login(UserName, PassWord);
        }
        //修改密码
        public static DTO ChangePwd(int UserId, string OldPwd, string NewPwd)
        {
            return client.ChangePwd(UserId, OldPwd, NewPwd);
        }
        /// <summary>
        /// 修改科目1模拟考试密码
        /// </summary>
        /// <param name="UserId">用户ID</param>
        /// <param name="OldPwd">老密码</param>
        /// <param name="NewPwd">新密码</param>
        /// <returns>结果构造，看错误号</returns>
        public static int ChangePwd1(int UserId, string OldPwd, string NewPwd)
        {
            return client.ChangePwd1(UserId, OldPwd, NewPwd);
        }
        /// <summary>
        /// This has the same shape as ChangePwd1 but forwards to ChangePwd4, returning the
        /// service's int as is.
        /// </summary>
        public static int ChangePwd4(int UserId, string OldPwd, string NewPwd)
        {
            return client.ChangePwd4(UserId, OldPwd, NewPwd);
        }
        //科目
        public static Lesson[] GetLession()
        {
            return client.GetLession();
        }
        //单选
        public static DanQuestions Next(long CurrentID, long LessonID)
        {
            // The service picks the neighbouring question from CurrentID within LessonID. Preview
            // works the same way in the other direction, so the caller must keep the ID of the
            // question it last showed.
            return client.Next(CurrentID, LessonID);
        }
        public static DanQuestions Preview(long CurrentID, long LessonID)
        {
            return client.Preview(CurrentID, LessonID);
        }
        public static DanQuestions dan_Question(long ID)
        {
            return client.dan_Question(ID);
        }
        public static DanQuestions dan_Question_byIndex(long ID, long cateid)
        {
            // The wrapper name differs from the client call: this forwards to dan_ByIndex, with
            // cateid as the second argument.
            return client.dan_ByIndex(ID, cateid);
        }
        public static int dan_Count(long LessonID)
        {
            return client.dan_Count(LessonID);
        }
        /// <summary>
        /// This counts by CateID, whereas dan_Count above counts by LessonID.
        /// </summary>
        public static int dan_Count_All(long CateID)
        {
            return client.dan_Count_All(CateID);
        }
        /// <summary>
        /// The IDs come back as a DataSet, so callers read its tables themselves.
        /// </summary>
        public static DataSet dan_GetIDs(long LessonID)
        {
            return client.dan_GetIDs(LessonID);
        }


        //图单

        //下一题
        public static TuQuestions tu_Next(long CurrentID, long LessonID)
        {
            // The tu group has next, previous, lookup and ID-list wrappers, but no index lookup or
            // count.
            return client.tu_Next(CurrentID, LessonID);
        }
        //上一题
        public static TuQuestions tu_Preview(long CurrentID, long LessonID)
        {
            return client.tu_Preview(CurrentID, LessonID);
        }
        //根据题目编号直接查询
        public static TuQuestions tu_Question(long ID)
        {
            return client.tu_Question(ID);
        }
        //加载编号列表
        public static DataSet tu_GetIDs(long LessonID)
        {
            return client.tu_GetIDs(LessonID);
        }


        //多选
        //下一题
        public static DuoQuestions duo_Next(long CurrentID, long LessonID)
        {
            return client.duo_Next(CurrentID, LessonID);
        }
        //上一题
        public static DuoQuestions duo_Preview(long CurrentID, long LessonID)
        {
            return client.duo_Preview(CurrentID, LessonID);
        }
        //根据题目编号直接查询
        public static DuoQuestions duo_Question(long ID)
        {
            return client.duo_Question(ID);
        }
        public static DuoQuestions duo_Question_byIndex(long ID, long cateid)
        {
            // This forwards to duo_ByIndex, matching the dan and pan index lookups.
            return client.duo_ByIndex(ID, cateid);
        }

        //加载编号列表
        public static DataSet duo_GetIDs(long LessonID)
        {
            return client.duo_GetIDs(LessonID);
        }
        public static int duo_Count_All(long CateID)
        {
            return client.duo_Count_All(CateID);
        }


        //判断

        //下一题
        public static PanQuestions pan_Next(long CurrentID, long LessonID)
        {
            return client.pan_Next(CurrentID, LessonID);
        }
        //上一题
        public static PanQuestions pan_Preview(long CurrentID, long LessonID)
        {
            return client.pan_Preview(CurrentID, LessonID);
        }
        //根据题目编号直接查询
        public static PanQuestions pan_Question(long ID)
        {
            return client.pan_Question(ID);
        }
        public static PanQuestions pan_Question_byIndex(long ID, long cateid)
        {
            // This forwards to pan_ByIndex under the longer wrapper name.
            return client.pan_ByIndex(ID, cateid);
        }

        //加载编号列表
        public static DataSet pan_GetIDs(long LessonID)
        {
            return client.pan_GetIDs(LessonID);
        }
        public static int pan_Count_All(long CateID)
        {
            return client.pan_Count_All(CateID);
        }
        //设置为0就是专项练习，传入UserID就是模拟考试
        #region 错题库相关
        //下一题
        public static CuotiKu cuo_Next(long LessonID, Common.QuestionType Type, long QuestionID, int UserID)
        {
            // Type is cast to its underlying int before the call. cuo_Preview, cuo_del and
            // cuo_GetIds apply the same cast, so the service sees the enum's numeric value.
            return client.cuo_Next(LessonID, (int)Type, QuestionID, UserID);
        }
        //上一题
        public static CuotiKu cuo_Preview(long LessonID, Common.QuestionType Type, long QuestionID, int UserID)
        {
            return client.cuo_Preview(LessonID, (int)Type, QuestionID, UserID);
        }
        //添加
        public static long cuo_Add(CuotiKu model)
        {
            // The long returned by the service for the added model is passed straight back.
            return client.cuo_Add(model);
        }
        //删除确定已做对的题目
        public static bool cuo_del(long LessonID, Common.QuestionType Type, long QuestionID, int UserID)
        {
            return client.cuo_del(LessonID, (int)Type, QuestionID, UserID);
        }
        //清除指定的题库
        public static bool cuo_clear(long LessonID, int UserID)
        {
            // Both LessonID and UserID are sent here, while cuo_clear_byUserID below sends only
            // UserID.
            return client.cuo_clear(LessonID, UserID);
        }
        //清除指定用户的错题库
        public static bool cuo_clear_byUserID(int UserID)
        {
            // The wrapper name differs from the client call: this forwards to cuo_clear_all.
            return client.cuo_clear_all(UserID);
        }
        //加载错题编号列表
        public static DataSet cuo_GetIds(long lessonid, Common.QuestionType type, int userid)
        {
            return client.cuo_GetIds(lessonid, (int)type, userid);
        }
        public static string getlesson1psw(int UserId)
        {
            // This returns the string from getLesson1psw unchanged, and getlesson4psw below does
            // the same with getLesson4psw.
            return client.getLesson1psw(UserId);
        }

        public static string getlesson4psw(int UserId)
        {
            return client.getLesson4psw(UserId);
        }

        #endregion

    }


}
