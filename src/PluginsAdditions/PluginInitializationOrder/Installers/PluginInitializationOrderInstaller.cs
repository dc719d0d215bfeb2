/*
 * Registers the plugin initialization order controller in the container through the shared
 * BindController helper.
 */
using Common.Zenject;
using JetBrains.Annotations;
using PluginsAdditions.PluginInitializationOrder.Controllers;
using Zenject;

namespace PluginsAdditions.PluginInitializationOrder.Installers
{
	[UsedImplicitly]
	public class PluginInitializationOrderInstaller : Installer<PluginInitializationOrderInstaller>
	{
		public override void InstallBindings()
		{
			base.Container.BindController<PluginInitializationOrderController>();
		}
	}
}
