/*
 * Lets callers work with local teacher models against a remote teacher-management web service.
 * Each public method converts the local model to the service's proxy type, calls the service, and
 * converts the KeyText-shaped reply back to a local KeyText.
 */
using Evrinia.SimpleVC.WSAdapter.TeacherMngRef;
using TorsaRen.Extend;
using TorsaRen.Framework.WSModelConvert;

namespace Evrinia.SimpleVC.WSAdapter
{
	public class TeacherMngAdapter
	{
		WSAdapterImpl ThisModule;
		internal TeacherMngAdapter(WSAdapterImpl thisModule)
		{
			this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
		}

		TeacherMngSvc svc;
		protected IWSModelConverter LocalRemote
		{
			get;
			private set;
		}

		/// <summary>
		/// Builds the proxy on first use and reuses it afterwards, so the address and cookies from
		/// the owning module are applied once, at creation.
		/// </summary>
		TeacherMngSvc GetSvc()
		{
			if (svc == null)
			{
				svc = new TeacherMngSvc();
				ThisModule.SetUriAndCookies(svc);
			}
			return svc;
		}

		public KeyText<Model.EnVCTeacher> Add(Model.EnVCTeacher value)
		{
			var local2remote = LocalRemote.Convert<Model.EnVCTeacher, EnVCTeacher>(value);
			var resp = GetSvc().Add(local2remote);
			return LocalRemote.Convert<KeyTextOfEnVCTeacher, KeyText<Model.EnVCTeacher>>(resp);
		}
		public KeyText<bool> Remove(Model.EnVCTeacher value)
		{
			var local2remote = LocalRemote.Convert<Model.EnVCTeacher, EnVCTeacher>(value);
			var resp = GetSvc().Remove(local2remote);
			return LocalRemote.Convert<KeyTextOfBoolean, KeyText<bool>>(resp);
		}
		public KeyText<bool> Modify(Model.EnVCTeacher value)
		{
			var local2remote = LocalRemote.Convert<Model.EnVCTeacher, EnVCTeacher>(value);
			var resp = GetSvc().Modify(local2remote);
			return LocalRemote.Convert<KeyTextOfBoolean, KeyText<bool>>(resp);
		}
	}
}
