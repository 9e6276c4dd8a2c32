/*
 * Grid row that pairs one squad with one teacher, with titled columns marked by GridBindColumn.
 * Squad columns read straight from Squad, so Squad must be set before any of them is read, or a
 * NullReferenceException follows. Teacher columns return null when Teacher is null, so a squad
 * with no teacher shows empty teacher columns.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Drawing;


namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class ViewSquad_HeadTchMng
    {
        /// <summary>
        /// Required: every squad column dereferences it without a null check.
        /// </summary>
        public EnVCSquadView Squad { get; set; }

        /// <summary>
        /// May be null for a squad with no teacher.
        /// </summary>
        public EnVCTeacher Teacher { get; set; }

        [GridBindColumn(Title="年级")]
        public string GradeName
        {
            get
            {
                return Squad.GradeName;
            }
        }

        [GridBindColumn(Title="班级名称")]
        public string SquadName
        {
            get
            {
                return Squad.Name;
            }
        }


        [GridBindColumn(Title="班级简称")]
        public string SquadShortName
        {
            get
            {
                return Squad.ShortName;
            }
        }



        [GridBindColumn(Title="班级次序")]
        public string SquadSequence
        {
            get
            {
                return Squad.Sequence;
            }
        }


        [GridBindColumn( Title = "教师主授课程" )]
        public string TeacherMainCourse
        {
            get
            {
                // Same null guard as TeacherName and TeacherSequence below.
                return Teacher == null ? null : Teacher.MainCourse;
            }
        }

        [GridBindColumn( Title = "教师名称" )]
        public string TeacherName
        {
            get
            {
                return Teacher == null ? null : Teacher.Name;
            }
        }

        [GridBindColumn( Title = "教师次序" )]
        public string TeacherSequence
        {
            get
            {
                return Teacher == null ? null : Teacher.Sequence;
            }
        }
    }
}
