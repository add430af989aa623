// Stand-in for Plugin.Permissions (not served by NuGet here): the phone's permission prompts.
// A permission is denied until requested; a request asks the person at the phone with an alert
// on the main page, and a grant is kept for the rest of the run.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static Permissions Current { get; } = new Permissions();
    }

    public class Permissions
    {
        readonly HashSet<Type> _granted = new HashSet<Type>();

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
        {
            lock (_granted)
            {
                return Task.FromResult(_granted.Contains(typeof(T)) ? PermissionStatus.Granted : PermissionStatus.Denied);
            }
        }

        public async Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
        {
            if (await CheckPermissionStatusAsync<T>() == PermissionStatus.Granted)
                return PermissionStatus.Granted;
            var allowed = await Application.Current.MainPage.DisplayAlert(
                "Permission", $"Allow access to the {new T().Name}?", "Allow", "Deny");
            if (!allowed)
                return PermissionStatus.Denied;
            lock (_granted)
            {
                _granted.Add(typeof(T));
            }
            return PermissionStatus.Granted;
        }
    }

    public abstract class BasePermission
    {
        public abstract string Name { get; }
    }

    public class CameraPermission : BasePermission
    {
        public override string Name => "camera";
    }

    public class StoragePermission : BasePermission
    {
        public override string Name => "storage";
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Denied,
        Granted
    }
}
