/*
 * Defines the question-type numbers, which the wrong-question book stores as the int Type.
 */
namespace jiaoxiaotiku
{
    public class Common
    {
        //题型：单选、多选、判断、图单，数值即服务端的题型号
        public enum QuestionType { Dan = 1, Duo = 2, Pan = 3, Tu = 4 }
    }
}
