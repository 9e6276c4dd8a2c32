namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    using Evrinia.SimpleVC.Model;

    public class GroupEditFm_SpecialLsn : GroupEditFm
    {
        public GroupEditFm_SpecialLsn() : base("特殊课务分组编辑") { }

        /// <summary>
        /// New groups from this form hold special lessons.
        /// </summary>
        protected override string EntityTypeName
        {
            get { return typeof(EnVCSquadLesson).Name; }
        }
    }
}
