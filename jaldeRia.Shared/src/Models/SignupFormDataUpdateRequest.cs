/*
 * Declares an empty request type with no properties or behavior.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Services.Subscriber;

namespace jaldeRia.Shared.Models;

public class SignupFormDataUpdateRequest
{
}
