namespace jaldeRia;

/// <summary>
/// The site's web API: one endpoint per route that the client's Api*Service classes call (see
/// jaldeRia.Shared.Const.ApiRoute), each handing the request to the server service that does the
/// work. The routes are mapped in the partial files beside this one, one per area.
/// </summary>
public static partial class ApiEndpoints
{
    public static IEndpointRouteBuilder MapApiEndpoints(this IEndpointRouteBuilder app)
    {
        MapElectionEndpoints(app);
        MapSiteEndpoints(app);
        return app;
    }

    static partial void MapElectionEndpoints(IEndpointRouteBuilder app);

    static partial void MapSiteEndpoints(IEndpointRouteBuilder app);
}
