SNAP.API.StandIn.ApiStandIn.Create(args).Run();
