/*
 * Lists the kinds of onboard-profile component as consecutive ulong values, followed by a
 * sentinel.
 */
namespace garlanix.hidppio.onboard_profiles
{
  public enum ComponentId : ulong
  {
    /// <summary>
    /// Values come only from declaration order, so report_rate is 0 and analog_button is 25.
    /// Inserting or reordering members shifts every later value.
    /// </summary>
    report_rate,
    dpi_v1,
    color,
    power_mode,
    angle_snapping,
    button_functions,
    g_shift_function,
    profile_name,
    logo,
    side,
    write_counter,
    power_save_timeout,
    power_off_timeout,
    logo_power_save,
    side_power_save,
    cluster_0_active,
    cluster_0_passive,
    cluster_1_active,
    cluster_1_passive,
    lighting_flag,
    report_rate_wireless,
    report_rate_wired,
    dpi_v6,
    dpi_delta,
    bunny_hopping,
    analog_button,
    /// <summary>
    /// MAX_ID equals the count of real kinds, 26 here.
    /// </summary>
    MAX_ID
  }
}
