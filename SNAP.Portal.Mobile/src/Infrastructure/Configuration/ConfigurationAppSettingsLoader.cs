/*
 * Builds app configuration from JSON files embedded in this assembly, added in a fixed order: base
 * file, environment file, then environment-plus-platform file. Because each file is added after
 * the previous one, a key in a later file overrides the same key in an earlier one. For the
 * "Local" environment, the computer IP from an assembly attribute is then formatted into
 * API:BaseUrl.
 */
using System.Reflection;
using Microsoft.Maui.Devices;
using Microsoft.Extensions.Configuration;

namespace SNAP.Portal.Mobile.Infrastructure.Configuration;

public class ConfigurationAppSettingsLoader
{
    private readonly ConfigurationManager _configurationManager;

    public ConfigurationAppSettingsLoader(ConfigurationManager configurationManager)
    {
        _configurationManager = configurationManager;
    }

    public void LoadConfiguration(string environment)
    {
        // The order sets precedence: the platform-specific file wins over the environment file,
        // which wins over the base file.
        List<string> files = new()
        {
            "appsettings",
            $"appsettings.{environment}",
            $"appsettings.{environment}.{DeviceInfo.Platform}"
        };

        foreach (string file in files)
        {
            using Stream? stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"{Assembly.GetExecutingAssembly().GetName().Name}.{file}.json");
            var config = new ConfigurationBuilder()
                .AddJsonStream(stream)
                .Build();
            _configurationManager.AddConfiguration(config);
        }

        // The comparison is exact and case-sensitive, so only "Local" triggers the substitution.
        if (environment == "Local")
        {
            var AssemblyCustomComputerIP = Assembly.GetExecutingAssembly()?.GetCustomAttribute<CustomComputerIpAttribute>()?.CustomComputerIp ?? string.Empty;
            if (!string.IsNullOrEmpty(AssemblyCustomComputerIP))
            {
                // API:BaseUrl must contain a {0} placeholder, which the IP replaces. If the
                // attribute is absent or empty, the URL is left unchanged.
                _configurationManager["API:BaseUrl"] = string.Format(_configurationManager["API:BaseUrl"]!, AssemblyCustomComputerIP);
            }
        }
    }
}

/// <summary>
/// At most one can be applied to the assembly; it is read back by reflection from the executing
/// assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
sealed class CustomComputerIpAttribute : Attribute
{
    public string CustomComputerIp { get; }

    public CustomComputerIpAttribute(string customComputerIp)
    {
        CustomComputerIp = customComputerIp;
    }
}

/// <summary>
/// Assembly-level attribute carrying an environment name; at most one per assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
sealed class CustomEnvironmentAttribute : Attribute
{
    public string CustomEnvironment { get; }

    public CustomEnvironmentAttribute(string customEnvironment)
    {
        CustomEnvironment = customEnvironment;
    }
}
